/*
 * Wraps a native object handle so that NativeMethods.CloseHandle closes it when the wrapper is
 * disposed or finalized. Zero and −1 count as invalid and are never closed.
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
    sealed class SafeObjectHandle : SafeHandleZeroOrMinusOneIsInvalid
    {
        private SafeObjectHandle()
            : base(true)
        { }
        /// <summary>
        /// With ownsHandle false, ReleaseHandle is not run, so the caller stays responsible for
        /// closing the handle.
        /// </summary>
        internal SafeObjectHandle(IntPtr preexistingHandle, bool ownsHandle)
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
