/*
 * Subscribes a managed object to an Outlook COM event interface through the standard
 * connection-point mechanism. GuidConsts holds interface ids as strings, and the folder-switch
 * args class carries an explorer, a target folder and a writable Cancel flag. A derived class
 * chooses the interface through GetGUID. ConnectTo finds the matching connection point, advises
 * this object as the sink and keeps the application reference. RemoveConnection unadvises and
 * releases both references, while Dispose only releases them. The cookie must be zero before
 * ConnectTo, so a second connection needs RemoveConnection first.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using DalneBex.OfficeUtils;
using AddinExpress.OL;

namespace DalneBex.OfficeUtils
{
	#region GUIDs

	/// <summary>
	/// These are strings in the form new System.Guid accepts, which is the form GetGUID must
	/// return.
	/// </summary>
	internal class GuidConsts
	{
		public const string OutlookApplicationEventsID = "0006304E-0000-0000-C000-000000000046";		
		public const string OutlookApplicationEventsID_10 = "0006300E-0000-0000-C000-000000000046";
		public const string OutlookApplicationEventsID_11 = "0006302C-0000-0000-C000-000000000046";
	}

	#endregion // GUIDs


	#region ADXOlExplorerBeforeFolderSwitchEventArgs

	// -----------------------------------------------------------------------
	[ComVisible(false)]
	internal class ADXOlExplorerBeforeFolderSwitchEventArgs : EventArgs
	{
		private object explorer;
		private object newFolder;
		private Boolean cancel;

		public ADXOlExplorerBeforeFolderSwitchEventArgs(object explorer, object newFolder, Boolean cancel)
		{
			this.explorer = explorer;
			this.newFolder = newFolder;
			this.cancel = cancel;
		}

		public object Explorer
		{
			get { return explorer; }
		}

		public object NewFolder
		{
			get { return newFolder; }
		}

		/// <summary>
		/// This is the only writable member, so a handler can change the flag that the constructor
		/// set.
		/// </summary>
		public Boolean Cancel
		{
			get { return cancel; }
			set { cancel = value; }
		}
	}

	#endregion // ADXOlExplorerBeforeFolderSwitchEventArgs

	#region OlApplicationEvents_BaseLogic

	// -----------------------------------------------------------------------
	[ClassInterface(ClassInterfaceType.None)]
	 public abstract class OlApplicationEvents_BaseLogic : IDisposable
	{
		private bool disposed;

		private IConnectionPoint m_oConnectionPoint;
		/// <summary>
		/// A value of zero means no Advise has succeeded; RemoveConnection sets it back to zero.
		/// </summary>
		private int m_Cookie;

		/// <summary>
		/// A string that does not parse makes new Guid throw inside ConnectTo's try, which logs it
		/// as a warning, and ConnectTo returns false.
		/// </summary>
		protected abstract string GetGUID();

		private object _application;

		public OlApplicationEvents_BaseLogic(string hostVersion)
		{
			Log.AddMessage("OlApplicationEvents_BaseLogic");
			this.m_oConnectionPoint = null;
			this.m_Cookie = 0;
		}

		/// <summary>
		/// Runs its body once only. Unlike RemoveConnection it does not call Unadvise, so any live
		/// subscription stays registered with Outlook.
		/// </summary>
		public void Dispose()
		{
			Log.AddMessage("OlApplicationEvents_BaseLogic.Dispose");
			if (!disposed)
			{
				disposed = true;

				if (m_oConnectionPoint != null)
				{
					Marshal.ReleaseComObject(m_oConnectionPoint);
					m_oConnectionPoint = null;
				}

				if (_application != null)
				{
					Marshal.ReleaseComObject(_application);
					_application = null;
				}
			}
		}

		internal object _Application
		{
			get { return this._application; }
		}

            /// <summary>
            /// When application is null, or is not an IConnectionPointContainer (the failed cast is
            /// caught and logged), the method ends in RemoveConnection and returns false.
            /// </summary>
            internal bool ConnectTo(object application)
		{
			Log.AddMessage("OlApplicationEvents_BaseLogic.ConnectTo");
			if (m_Cookie != 0)
			{
				Log.AddWarning("m_Cookie != 0");
				return false;
			}
			try
			{
				if (application != null)
				{
					var eventsInterfaceId = new System.Guid(GetGUID());
                       IConnectionPointContainer ipc = (IConnectionPointContainer)application;

                       ipc.FindConnectionPoint(ref eventsInterfaceId, out this.m_oConnectionPoint);

					if (m_oConnectionPoint != null)
					{
						// This object is handed over as the event sink, and the connection point
						// queries it for the event interface named by GetGUID.
						this.m_oConnectionPoint.Advise(this, out m_Cookie);
						// Held once advised; Dispose or RemoveConnection releases it.
						_application = application;
					}
					ipc = null;
				}
			}
			catch (Exception ex)
			{
				Log.AddWarning(ex.Message);
			}
			// Success means Advise returned a positive cookie; otherwise a connection point found
			// is released, so a later ConnectTo starts clean.
			if (this.m_Cookie > 0)
				return true;
			RemoveConnection();
			return false;
			
		}

            /// <summary>
            /// Does nothing unless a connection point is held; unadvises only with a cookie.
            /// </summary>
            internal void RemoveConnection()
		{
			Log.AddMessage("OlExplorerEvents_BaseLogic.RemoveConnection");
			try
			{
				if (this.m_oConnectionPoint != null)
				{
					try
					{
						// With a connection point but no cookie, Unadvise is skipped and only the
						// references are released.
						if (m_Cookie != 0)
							this.m_oConnectionPoint.Unadvise(m_Cookie);
					}
					catch (Exception Ex)
					{
						// ProcessError rethrows when ExceptionManager.Instance is null. The outer
						// catch then calls it again, so the exception leaves this method and the
						// releases below it are skipped.
						ExceptionManager.ProcessError(Ex, this, GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name);
					}

					if (m_oConnectionPoint != null)
					{
						Marshal.ReleaseComObject(m_oConnectionPoint);
						m_oConnectionPoint = null;
						m_Cookie = 0;
					}
					if (_application != null)
					{
						Marshal.ReleaseComObject(_application);
						_application = null;
					}
				}
			}
			catch (Exception Ex)
			{
				ExceptionManager.ProcessError(Ex, this, GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name);
			}

		}

		/// <summary>
		/// Only writes a log line.
		/// </summary>
		internal void DoQuit()
		{
			Log.AddMessage("OlApplicationEvents_BaseLogic.DoQuit");
		}
	}

	#endregion // OlApplicationEvents_BaseLogic
}
