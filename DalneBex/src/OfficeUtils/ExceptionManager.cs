/*
 * Routes caught errors to the registered Instance, whose handler ignores them. When Instance is
 * null, ProcessError rethrows the exception to its caller.
 */
using System;
namespace DalneBex.OfficeUtils
{
	class ExceptionManager : IDisposable
	{
		internal static ExceptionManager Instance;

		internal static void ProcessError(Exception e, object sender, string whereHappened)
		{
			if (Instance != null)
			{
				Instance.InternalProcessError(e, sender, whereHappened);
				return;
			}
			throw e;
		}

		internal void InternalProcessError(Exception e, object sender, string whereHappened)
		{
		}

		public virtual void Dispose()
		{
		}
	}
}
