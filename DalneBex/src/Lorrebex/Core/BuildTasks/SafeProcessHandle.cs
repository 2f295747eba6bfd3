/*
 * Wraps a native process handle so that NativeMethods.CloseHandle closes it on dispose or
 * finalization. Handles of zero or −1 are treated as invalid and skipped.
 */
using Microsoft.Win32.SafeHandles;
using System;
using System.Runtime.ConstrainedExecution;
using System.Security;
using System.Security.Permissions;
using System.Security.Principal;


namespace Lorrebex.Core.BuildTasks
{
    [SecurityPermission(SecurityAction.LinkDemand, UnmanagedCode = true)]
    sealed class SafeProcessHandle : SafeHandleZeroOrMinusOneIsInvalid
    {
        private SafeProcessHandle()
            : base(true)
        { }
        /// <summary>
        /// ownsHandle decides whether ReleaseHandle runs. Pass false for a handle closed elsewhere.
        /// </summary>
        internal SafeProcessHandle(IntPtr preexistingHandle, bool ownsHandle)
            : base(ownsHandle)
        {
            base.SetHandle(preexistingHandle);
        }
        protected override bool ReleaseHandle()
        {
            return NativeMethods.CloseHandle(handle);
        }
    }
}
