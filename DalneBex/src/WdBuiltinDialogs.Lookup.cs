/*
 * Exposes the dialogs dictionary of WdBuiltinDialogs through two indexers and through enumeration.
 * Both indexers read the same dictionary, keyed by the name of a Word dialog, and every enumerator
 * walks that dictionary's values.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Word = Microsoft.Office.Interop.Word;

namespace DalneBex
{
    internal partial class WdBuiltinDialogs : IEnumerable<WdBuiltinDialog>
    {
        public WdBuiltinDialog this[Word.WdWordDialog dialog]
        {
            // The enum value's ToString name is the key, so this indexer and the string indexer
            // reach the same entries.
            get { return (dialogs[dialog.ToString()]); }
        }

        public WdBuiltinDialog this[string dialogTypeName]
        {
            get { return (dialogs[dialogTypeName]); }
        }

        #region IEnumerable<WdBuiltinDialog> Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return (dialogs.Values.GetEnumerator());
        }

        public IEnumerator<WdBuiltinDialog> GetEnumerator()
        {
            return (dialogs.Values.GetEnumerator());
        }

        /// <summary>
        /// The explicit generic form returns the same values enumerator as the public
        /// GetEnumerator.
        /// </summary>
        IEnumerator<WdBuiltinDialog> IEnumerable<WdBuiltinDialog>.GetEnumerator()
        {
            return (dialogs.Values.GetEnumerator());
        }

        #endregion IEnumerable<WdBuiltinDialog> Members
    }
}
