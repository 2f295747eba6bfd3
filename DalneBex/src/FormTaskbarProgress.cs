/*
 * Drives the progress indicator on a window's taskbar button through the ITaskbarList3 COM
 * interface. One shared instance, cast to that interface, is created when the class is first used.
 * SetState and SetValue forward to it only when the OS version is at least 6.1; on older systems
 * both calls do nothing. FlashWindow is exposed directly from user32.
 */
using System;

using System.Runtime.InteropServices;
using System.Windows.Forms;

public static partial class FormTaskbarProgress
{
    /// <summary>
    /// Values are the native bit flags for the taskbar progress states; NoProgress hides the
    /// indicator.
    /// </summary>
    public enum TaskbarStates
    {
        NoProgress = 0,
        Indeterminate = 0x1,
        Normal = 0x2,
        Error = 0x4,
        Paused = 0x8
    }

    /// <summary>
    /// Declarations must keep the native vtable order of ITaskbarList, ITaskbarList2 and
    /// ITaskbarList3, because COM calls methods by slot rather than by name; reordering or dropping
    /// one would invoke the wrong method.
    /// </summary>
    [ComImport()]
    [Guid("ea1afb91-9e28-4b86-90e9-9e9f8a5eefaf")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    interface ITaskbarList3
    {
        // ITaskbarList
        [PreserveSig]
        void HrInit();
        [PreserveSig]
        void AddTab(IntPtr hwnd);
        [PreserveSig]
        void DeleteTab(IntPtr hwnd);
        [PreserveSig]
        void ActivateTab(IntPtr hwnd);
        [PreserveSig]
        void SetActiveAlt(IntPtr hwnd);

        //ITaskbarList2
        [PreserveSig]
        void MarkFullscreenWindow(IntPtr hwnd, [MarshalAs(UnmanagedType.Bool)] bool fFullscreen);

        //ITaskbarList3
        [PreserveSig]
        void SetProgressValue(IntPtr hwnd, UInt64 ullCompleted, UInt64 ullTotal);
        [PreserveSig]
        void SetProgressState(IntPtr hwnd, TaskbarStates state);
    }


    private static ITaskbarList3 taskbarInstance = (ITaskbarList3)new TaskbarInstance();
    /// <summary>
    /// Taskbar progress needs Windows 7 (version 6.1) or later; the check runs once, at type
    /// initialisation.
    /// </summary>
    private static bool taskbarSupported = Environment.OSVersion.Version >= new Version(6, 1);

    [DllImport("user32.dll")]
    public static extern int FlashWindow(IntPtr hwnd, bool revert);

    public static void SetState(IntPtr windowHandle, TaskbarStates taskbarState)
    {
        if (taskbarSupported) taskbarInstance.SetProgressState(windowHandle, taskbarState);
    }

    public static void SetValue(IntPtr windowHandle, double progressValue, double progressMax)
    {
        // The ulong casts truncate toward zero, so a progress of 45.9 out of 100.0 is shown as 45
        // of 100.
        if (taskbarSupported) taskbarInstance.SetProgressValue(windowHandle, (ulong)progressValue, (ulong)progressMax);
    }

}
