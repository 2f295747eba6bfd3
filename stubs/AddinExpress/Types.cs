// Stand-in for Add-in Express' event handler delegates, event arguments and enums (AddinExpress.MSO),
// and for its Outlook namespace (AddinExpress.OL), which the add-in only imports.
using System;

namespace AddinExpress.MSO
{
    /// <summary>The ribbon control passed to ribbon handlers; the add-in reads nothing from it.</summary>
    public interface IRibbonControl { }

    public delegate void ADXEvents_EventHandler(object sender, EventArgs e);
    public delegate void ADXSendMessage_EventHandler(object sender, ADXSendMessageEventArgs e);
    public delegate void ADXRibbonOnAction_EventHandler(object sender, IRibbonControl control, bool pressed);
    public delegate void ADXRibbonCommand_EventHandler(object sender, IRibbonControl control, bool pressed, ADXCancelEventArgs e);
    public delegate void ADXRibbonPropertyChanging_EventHandler(object sender, ADXRibbonPropertyChangingEventArgs e);
    public delegate void ADXClick_EventHandler(object sender);
    public delegate void ADXActionEx_EventHandler(object sender, ADXCancelEventArgs e);
    public delegate void ADXHostActiveObject_EventHandler(object sender, object hostObj);
    public delegate void ADXHostWindow_EventHandler(object sender, object hostObj, object window);
    public delegate void ADXHostBeforeAction_EventHandler(object sender, ADXHostBeforeActionEventArgs e);
    public delegate void ADXHostAfterAction_EventHandler(object sender, ADXHostAfterActionEventArgs e);
    public delegate void ADXWordMailMerge_EventHandler(object sender, object document);
    public delegate void ADXWordMailAfterMerge_EventHandler(object sender, object document, object documentResult);
    public delegate void ADXWordMailBeforeMerge_EventHandler(object sender, ADXWordMailBeforeMergeEventArgs e);

    public class ADXSendMessageEventArgs : EventArgs
    {
        internal ADXSendMessageEventArgs(int message) { Message = message; }
        public int Message { get; }
    }

    public class ADXCancelEventArgs : EventArgs
    {
        public bool Cancel { get; set; }
    }

    public class ADXRibbonPropertyChangingEventArgs : EventArgs
    {
        internal ADXRibbonPropertyChangingEventArgs(ADXRibbonControlPropertyType type, object value) { PropertyType = type; Value = value; }
        public ADXRibbonControlPropertyType PropertyType { get; }
        /// <summary>The value Office gets; the handler may replace it.</summary>
        public object Value { get; set; }
    }

    public class ADXHostAfterActionEventArgs : EventArgs
    {
        /// <summary>Set by the handler when it has done the action itself.</summary>
        public bool Success { get; set; }
    }

    public class ADXHostBeforeActionEventArgs : EventArgs { }

    public class ADXWordMailBeforeMergeEventArgs : EventArgs { }

    public enum ADXOfficeHostApp { ohaWord = 2 }

    public enum ADXRibbons { msrWordDocument = 8 }

    public enum ADXRibbonXControlSize { Regular, Large }

    public enum ADXMsoButtonStyle { adxMsoButtonIconAndCaption = 3 }

    /// <summary>The properties Office asks ribbon controls for through PropertyChanging.</summary>
    public enum ADXRibbonControlPropertyType { Visible = 2, Image = 3 }
}

namespace AddinExpress.OL
{
    /// <summary>Add-in Express' Outlook namespace: the add-in imports it and uses nothing from it.</summary>
    internal static class NamespaceMarker { }
}
