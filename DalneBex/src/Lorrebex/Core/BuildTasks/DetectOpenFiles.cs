using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;


namespace Lorrebex.Core.BuildTasks
{
    /// <summary>
    /// Finds the processes holding a file open by walking the system handle table: every handle
    /// is duplicated into this process and the disk files among them are compared by path.
    /// </summary>
    static class DetectOpenFiles
    {
        public static List<Process> GetProcessesUsingFile(string filePath)
        {
            var result = new List<Process>();
            string fullPath = Path.GetFullPath(filePath);
            var processHandles = new Dictionary<int, SafeProcessHandle>();
            IntPtr info = GetHandleInformation();
            try
            {
                // SYSTEM_HANDLE_INFORMATION_EX: a count and a reserved word, then entries of
                // Object, UniqueProcessId, HandleValue (pointer size each) and four 32-bit fields.
                int ptr = IntPtr.Size;
                long count = Marshal.ReadIntPtr(info).ToInt64();
                int entrySize = 3 * ptr + 16;
                for (long i = 0; i < count; i++)
                {
                    IntPtr entry = new IntPtr(info.ToInt64() + 2 * ptr + i * entrySize);
                    int processId = (int)Marshal.ReadIntPtr(entry, ptr).ToInt64();
                    IntPtr handle = Marshal.ReadIntPtr(entry, 2 * ptr);
                    if (result.Exists(p => p.Id == processId))
                        continue;

                    SafeProcessHandle process;
                    if (!processHandles.TryGetValue(processId, out process))
                    {
                        process = NativeMethods.OpenProcess(NativeMethods.PROCESS_DUP_HANDLE, false, processId);
                        processHandles.Add(processId, process);
                    }
                    if (process.IsInvalid)
                        continue;

                    SafeObjectHandle dup;
                    if (!NativeMethods.DuplicateHandle(process, handle, NativeMethods.GetCurrentProcess(), out dup, 0, false, NativeMethods.DUPLICATE_SAME_ACCESS))
                        continue;
                    using (dup)
                    {
                        // Only disk files are asked for their name; asking a pipe can block.
                        if (NativeMethods.GetFileType(dup) != NativeMethods.FILE_TYPE_DISK)
                            continue;
                        var name = new StringBuilder(1024);
                        if (NativeMethods.GetFinalPathNameByHandle(dup, name, name.Capacity, 0) == 0)
                            continue;
                        string path = name.ToString();
                        if (path.StartsWith(@"\\?\"))
                            path = path.Substring(4);
                        if (string.Equals(path, fullPath, StringComparison.OrdinalIgnoreCase))
                        {
                            try
                            {
                                result.Add(Process.GetProcessById(processId));
                            }
                            catch (ArgumentException)
                            {
                                // The process has ended meanwhile.
                            }
                        }
                    }
                }
            }
            finally
            {
                Marshal.FreeHGlobal(info);
                foreach (var process in processHandles.Values)
                    process.Dispose();
            }
            return result;
        }

        /// <summary>
        /// The system handle table, in a buffer grown until it fits; the caller frees it.
        /// </summary>
        private static IntPtr GetHandleInformation()
        {
            int length = 0x100000;
            while (true)
            {
                IntPtr info = Marshal.AllocHGlobal(length);
                int returnLength;
                int status = NativeMethods.NtQuerySystemInformation(NativeMethods.SystemExtendedHandleInformation, info, length, out returnLength);
                if (status == 0)
                    return info;
                Marshal.FreeHGlobal(info);
                if (status != NativeMethods.STATUS_INFO_LENGTH_MISMATCH)
                    throw new System.ComponentModel.Win32Exception("NtQuerySystemInformation: 0x" + status.ToString("X8"));
                length = Math.Max(length * 2, returnLength);
            }
        }
    }
}
