/*
 * Visual styles a button can take: the default look or red.
 */
using System.Runtime.InteropServices;

namespace DalneBex.Dialog.CustomControls
{
    [ComVisible(false)]
    public enum ButtonStyles
    {
        Default = 0,
        Red
    }
}
