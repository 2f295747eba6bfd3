// Stand-in for Add-in Express' components (AddinExpress.MSO): the ribbon controls, ribbon commands,
// command bars with their buttons and built-in controls, and the Word application events that the
// add-in's designer creates. They keep what the add-in sets; the host raises their events through
// ADXAddinModule (RaiseClick, RaiseWordEvent) and ask ribbon controls for their properties (Query).
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AddinExpress.MSO
{
    /// <summary>Common base: joins the container it is created with, and can be clicked by the host if it is a control.</summary>
    public abstract class ADXComponentBase : Component
    {
        protected ADXComponentBase(IContainer container) { container?.Add(this); }

        internal virtual bool RaiseClick() => throw new InvalidOperationException(GetType().Name + " cannot be clicked");
    }

    public abstract class ADXRibbonControl : ADXComponentBase, IRibbonControl
    {
        protected ADXRibbonControl(IContainer container) : base(container) { }

        public string Caption { get; set; }
        public string Id { get; set; }
        public string IdMso { get; set; }
        public ADXRibbons Ribbons { get; set; }
        public object Tag { get; set; }
        public bool Visible { get; set; } = true;
        public bool Enabled { get; set; } = true;
        public event ADXRibbonPropertyChanging_EventHandler PropertyChanging;

        /// <summary>
        /// Host side: what Office does when it shows the control, or again after the add-in has changed
        /// it: asks for the property (Visible starts as the control's own, Image as none), raising
        /// PropertyChanging, and returns the value the add-in gave.
        /// </summary>
        public object Query(ADXRibbonControlPropertyType type)
        {
            var e = new ADXRibbonPropertyChangingEventArgs(type, type == ADXRibbonControlPropertyType.Visible ? (object)Visible : null);
            PropertyChanging?.Invoke(this, e);
            return e.Value;
        }
    }

    public class ADXRibbonTab : ADXRibbonControl
    {
        public ADXRibbonTab(IContainer container) : base(container) { }
        public ADXRibbonControlCollection Controls { get; } = new ADXRibbonControlCollection();
    }

    public class ADXRibbonGroup : ADXRibbonControl
    {
        public ADXRibbonGroup(IContainer container) : base(container) { }
        public ADXRibbonControlCollection Controls { get; } = new ADXRibbonControlCollection();
        public int Image { get; set; }
        public ImageList ImageList { get; set; }
        public Color ImageTransparentColor { get; set; }
        public string InsertAfterIdMso { get; set; }
        public string InsertBeforeIdMso { get; set; }
    }

    public class ADXRibbonButton : ADXRibbonControl
    {
        public ADXRibbonButton(IContainer container) : base(container) { }
        public int Image { get; set; }
        public ImageList ImageList { get; set; }
        public Color ImageTransparentColor { get; set; }
        public ADXRibbonXControlSize Size { get; set; }
        public string ScreenTip { get; set; }
        public string SuperTip { get; set; }
        public event ADXRibbonOnAction_EventHandler OnClick;

        internal override bool RaiseClick() { OnClick?.Invoke(this, this, false); return false; }
    }

    public class ADXRibbonControlCollection : CollectionBase
    {
        public int Add(Component control) => List.Add(control);
    }

    /// <summary>Intercepts one of Office's own ribbon controls (IdMso); the add-in may cancel Office's action.</summary>
    public class ADXRibbonCommand : ADXComponentBase, IRibbonControl
    {
        public ADXRibbonCommand(IContainer container) : base(container) { }
        public string Id { get; set; }
        public string IdMso { get; set; }
        public ADXRibbons Ribbons { get; set; }
        public event ADXRibbonCommand_EventHandler OnAction;

        internal override bool RaiseClick()
        {
            var e = new ADXCancelEventArgs();
            OnAction?.Invoke(this, this, false, e);
            return e.Cancel;
        }
    }

    public class ADXCommandBar : ADXComponentBase
    {
        public ADXCommandBar(IContainer container) : base(container) { }
        public string CommandBarName { get; set; }
        public string CommandBarTag { get; set; }
        public ADXCommandBarControlCollection Controls { get; } = new ADXCommandBarControlCollection();
        public ADXOfficeHostApp SupportedApps { get; set; }
        public bool Temporary { get; set; }
        public int UpdateCounter { get; set; }
        public bool Visible { get; set; } = true;
    }

    public abstract class ADXCommandBarControl : ADXComponentBase
    {
        protected ADXCommandBarControl(IContainer container) : base(container) { }
        public string ControlTag { get; set; }
    }

    public class ADXCommandBarButton : ADXCommandBarControl
    {
        public ADXCommandBarButton(IContainer container) : base(container) { }
        public string Caption { get; set; }
        public int Image { get; set; }
        public ImageList ImageList { get; set; }
        public Color ImageTransparentColor { get; set; }
        public ADXMsoButtonStyle Style { get; set; }
        public bool Temporary { get; set; }
        public int UpdateCounter { get; set; }
        public event ADXClick_EventHandler Click;

        internal override bool RaiseClick() { Click?.Invoke(this); return false; }
    }

    /// <summary>Intercepts one of Office's own command-bar controls (by Id); the add-in may cancel Office's action.</summary>
    public class ADXBuiltInControl : ADXCommandBarControl
    {
        public ADXBuiltInControl(IContainer container) : base(container) { }
        public ADXCommandBar CommandBar { get; set; }
        public int Id { get; set; }
        public event ADXActionEx_EventHandler ActionEx;

        internal override bool RaiseClick()
        {
            var e = new ADXCancelEventArgs();
            ActionEx?.Invoke(this, e);
            return e.Cancel;
        }
    }

    public class ADXCommandBarControlCollection : CollectionBase
    {
        public int Add(ADXCommandBarControl control) => List.Add(control);
    }

    /// <summary>Word's application events, raised by the host through ADXAddinModule.RaiseWordEvent.</summary>
    public class ADXWordAppEvents : ADXComponentBase
    {
        public ADXWordAppEvents(IContainer container) : base(container) { }

        public event ADXHostActiveObject_EventHandler DocumentOpen;
        public event EventHandler Quit;
        public event ADXHostWindow_EventHandler WindowActivate;
        public event ADXHostActiveObject_EventHandler WindowSelectionChange;
        public event ADXWordMailAfterMerge_EventHandler MailMergeAfterMerge;
        public event ADXWordMailMerge_EventHandler MailMergeAfterRecordMerge;
        public event ADXWordMailBeforeMerge_EventHandler MailMergeBeforeMerge;
        public event ADXHostBeforeAction_EventHandler MailMergeBeforeRecordMerge;
        public event ADXWordMailMerge_EventHandler MailMergeDataSourceLoad;
        public event ADXHostAfterAction_EventHandler MailMergeDataSourceValidate;
        public event ADXHostAfterAction_EventHandler MailMergeDataSourceValidate2;

        internal EventArgs Raise(string eventName, object hostObj)
        {
            switch (eventName)
            {
                case nameof(DocumentOpen): DocumentOpen?.Invoke(this, hostObj); return null;
                case nameof(Quit): Quit?.Invoke(this, EventArgs.Empty); return null;
                // The window argument is always null in this stub, unlike Word, whose
                // WindowActivate event passes the window that was activated along with its
                // document.
                case nameof(WindowActivate): WindowActivate?.Invoke(this, hostObj, null); return null;
                case nameof(WindowSelectionChange): WindowSelectionChange?.Invoke(this, hostObj); return null;
                // The result document is always null in this stub, unlike Word, whose
                // MailMergeAfterMerge event also passes the document that the merge produced.
                case nameof(MailMergeAfterMerge): MailMergeAfterMerge?.Invoke(this, hostObj, null); return null;
                case nameof(MailMergeAfterRecordMerge): MailMergeAfterRecordMerge?.Invoke(this, hostObj); return null;
                case nameof(MailMergeDataSourceLoad): MailMergeDataSourceLoad?.Invoke(this, hostObj); return null;
                case nameof(MailMergeBeforeMerge):
                    // The hostObj argument is ignored here, so the handler gets no document,
                    // record range or Cancel flag, unlike Word, whose MailMergeBeforeMerge event
                    // passes the document, the first and last record to merge and a Cancel flag.
                    var beforeMerge = new ADXWordMailBeforeMergeEventArgs();
                    MailMergeBeforeMerge?.Invoke(this, beforeMerge);
                    return beforeMerge;
                case nameof(MailMergeBeforeRecordMerge):
                    var beforeRecord = new ADXHostBeforeActionEventArgs();
                    MailMergeBeforeRecordMerge?.Invoke(this, beforeRecord);
                    return beforeRecord;
                case nameof(MailMergeDataSourceValidate):
                    var validate = new ADXHostAfterActionEventArgs();
                    MailMergeDataSourceValidate?.Invoke(this, validate);
                    return validate;
                case nameof(MailMergeDataSourceValidate2):
                    var validate2 = new ADXHostAfterActionEventArgs();
                    MailMergeDataSourceValidate2?.Invoke(this, validate2);
                    return validate2;
                default: throw new ArgumentException("Word has no event named " + eventName);
            }
        }
    }
}
