using System;
using System.Diagnostics;
using Word = Microsoft.Office.Interop.Word;

namespace DalneBex.OfficeUtils
{
    /// <summary>
    /// Word mail-merge dialogs the add-in opens.
    /// </summary>
    internal static class WordUtils
    {
        /// <summary>
        /// True when the active document has a mail-merge data source, whose field list the
        /// recipients dialog can then show; false when there is none or no document.
        /// </summary>
        public static bool MailMergeDataSourceChangeFieldsList(Word._Application wordApp)
        {
            try
            {
                Word.MailMergeDataSource ds = wordApp.ActiveDocument.MailMerge.DataSource;
                return ds != null && ds.Name.Length > 0;
            }
            catch (Exception ex)
            {
                Trace.WriteLine("MailMergeDataSourceChangeFieldsList: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Opens Word's Mail Merge Recipients dialog for the active document.
        /// </summary>
        public static void ShowWdDialogMailMergeRecipients(Word._Application wordApp)
        {
            Word.Dialog dialog = wordApp.Dialogs.Item(Word.WdWordDialog.wdDialogMailMergeRecipients);
            object timeOut = System.Reflection.Missing.Value;
            dialog.Show(ref timeOut);
        }
    }
}
