using System.Runtime.InteropServices;

namespace DalneBex.Dialog.CustomControls
{
    /// <summary>
    /// Frame of CustomProgressBar: Default draws the themed bar and insets the fill by 2 pixels,
    /// None fills edge to edge.
    /// </summary>
    [ComVisible(false)]
    public enum ProgressBorderStyle
    {
        Default = 0,
        None = 1
    }
}
