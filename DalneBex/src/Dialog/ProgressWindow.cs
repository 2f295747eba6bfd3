/*
 * Declares the command codes, the progress callback delegate and a fixed-layout parameter struct;
 * when marshalled, Text is held as an inline 60-character buffer.
 */
using System;
using System.Runtime.InteropServices;

namespace DalneBex.Dialog
{
	[ComVisible(false)]
	public enum ProgressCommand : int
    {
        cmdNone = 0,
        cmdParamChanged = 1,
        cmdTerminateThread = 2
    }

    public delegate void ProgressMethod(ProgressValueArgs e);

    public struct ProgressValueParams
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 60)]
		public string Text;
        public Int32 MaxValue;
        public Int32 Position;
    }
}
