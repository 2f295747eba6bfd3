using System;
using System.Runtime.InteropServices;

namespace DalneBex.OfficeUtils
{
	#region ApplicationEvents_11

	/// <summary>
	/// Outlook's ApplicationEvents_11 source interface, declared with the events the add-in
	/// handles; Outlook calls it through IDispatch by DispId.
	/// </summary>
	[ComImport]
	[Guid(GuidConsts.OutlookApplicationEventsID_11)]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface OlApplicationEvents_11
	{
		[DispId(0xF007)]
		void Quit();
	}

	#endregion // ApplicationEvents_11


	#region OlApplicationEvents_11_SinkHelper

	// -----------------------------------------------------------------------
	/// <summary>
	/// Sink of the ApplicationEvents_11 events of Outlook 2003 and later, connected by ConnectTo.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public class OlApplicationEvents_11_SinkHelper : OlApplicationEvents_BaseLogic, OlApplicationEvents_11
	{
		public OlApplicationEvents_11_SinkHelper(string hostVersion)
			: base(hostVersion)
		{
		}

		protected override string GetGUID()
		{
			return GuidConsts.OutlookApplicationEventsID_11;
		}

		public void Quit()
		{
			DoQuit();
		}
	}

	#endregion // OlApplicationEvents_11_SinkHelper
}
