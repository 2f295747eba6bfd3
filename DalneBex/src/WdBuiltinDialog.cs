using System;
using System.Reflection;
using Word = Microsoft.Office.Interop.Word;

namespace DalneBex
{
    /// <summary>
    /// One of Word's built-in dialogs, found by its WdWordDialog name in the running Word, with the
    /// named arguments registered for it in Properties.
    /// </summary>
    internal class WdBuiltinDialog
    {
        private WdBuiltinDialogProperties properties;
        private Word.Dialog dialogObject;

        /// <param name="dialogName">A WdWordDialog name, e.g. "wdDialogToolsCreateEnvelope".</param>
        /// <param name="version">The Word major version whose arguments Properties lists (its Filter).</param>
        /// <param name="show">Shows the dialog at once, with Word's own defaults.</param>
        public WdBuiltinDialog(string dialogName, int version, bool show)
        {
            this.properties = new WdBuiltinDialogProperties(this);
            this.properties.Filter = version;

            Word.WdWordDialog dialog = (Word.WdWordDialog)Enum.Parse(typeof(Word.WdWordDialog), dialogName);
            this.dialogObject = AddinModule.CurrentInstance.WordApp.Dialogs.Item(dialog);

            if (show)
            {
                object timeOut = Missing.Value;
                this.dialogObject.Show(ref timeOut);
            }
        }

        public WdBuiltinDialogProperties Properties
        {
            get { return this.properties; }
        }

        public Word.Dialog DialogObject
        {
            get { return this.dialogObject; }
        }
    }
}
