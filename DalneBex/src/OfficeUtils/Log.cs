/*
 * Sends warnings and messages alike to System.Diagnostics.Trace. LogIndent accepts a message but
 * stores or indents nothing.
 */
using System.Diagnostics;

namespace DalneBex.OfficeUtils
{
	internal class LogIndent : System.IDisposable
	{
		internal LogIndent(string mes)
		{
		}
		public void Dispose()
		{ }
	}

	class Log
	{
		public static void AddWarning(string mes)
		{
			Trace.WriteLine(mes);
		}

		public static void AddMessage(string mes)
		{
			Trace.WriteLine(mes);
		}
	}
}
