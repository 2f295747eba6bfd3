/*
 * Event data type carrying no members, kept invisible to COM clients.
 */
using System;
using System.Runtime.InteropServices;

namespace DalneBex
{
    [ComVisible(false)]
    internal class AddinModelEventArgs : EventArgs
    {
    }
}
