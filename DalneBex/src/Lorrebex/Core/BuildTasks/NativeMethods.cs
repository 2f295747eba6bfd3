/*
 * Declares the native Windows entry points and constants needed to list system handles, copy a
 * handle from another process into this one, check whether it refers to a disk file and read its
 * final path. Process and object handles are typed as SafeProcessHandle and SafeObjectHandle
 * rather than IntPtr.
 */
using System;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;


namespace Lorrebex.Core.BuildTasks
{
    [SuppressUnmanagedCodeSecurity]
    static class NativeMethods
    {
        internal const int SystemExtendedHandleInformation = 64;
        /// <summary>
        /// Status returned when the buffer passed to NtQuerySystemInformation is too small.
        /// </summary>
        internal const int STATUS_INFO_LENGTH_MISMATCH = unchecked((int)0xC0000004);
        internal const int PROCESS_DUP_HANDLE = 0x0040;
        internal const int DUPLICATE_SAME_ACCESS = 0x2;
        internal const int FILE_TYPE_DISK = 0x1;

        [DllImport("kernel32.dll", SetLastError = true)]
        [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
        internal static extern bool CloseHandle(IntPtr handle);

        [DllImport("kernel32.dll", SetLastError = true)]
        internal static extern SafeProcessHandle OpenProcess(int desiredAccess, bool inheritHandle, int processId);

        [DllImport("kernel32.dll")]
        internal static extern IntPtr GetCurrentProcess();

        /// <summary>
        /// With DUPLICATE_SAME_ACCESS, the copy keeps the source handle's access rights.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        internal static extern bool DuplicateHandle(SafeProcessHandle sourceProcess, IntPtr sourceHandle, IntPtr targetProcess,
            out SafeObjectHandle targetHandle, int desiredAccess, bool inheritHandle, int options);

        [DllImport("kernel32.dll")]
        internal static extern int GetFileType(SafeObjectHandle file);

        /// <summary>
        /// Returns the path length, or the buffer size needed if the buffer is too short, or 0 on
        /// failure.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        internal static extern int GetFinalPathNameByHandle(SafeObjectHandle file, StringBuilder path, int pathLength, int flags);

        [DllImport("ntdll.dll")]
        internal static extern int NtQuerySystemInformation(int infoClass, IntPtr info, int infoLength, out int returnLength);
    }
}
