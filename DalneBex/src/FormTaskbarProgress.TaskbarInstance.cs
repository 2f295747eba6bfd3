using System.Runtime.InteropServices;

public static partial class FormTaskbarProgress
{
    /// <summary>
    /// The shell's TaskbarList object (CLSID_TaskbarList); cast to ITaskbarList3.
    /// </summary>
    [ComImport()]
    [Guid("56FDF344-FD6D-11d0-958A-006097C9A090")]
    [ClassInterface(ClassInterfaceType.None)]
    private class TaskbarInstance
    {
    }
}
