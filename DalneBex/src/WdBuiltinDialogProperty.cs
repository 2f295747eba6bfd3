/*
 * Represents one named property of a Word dialog and reads or writes it on the parent's dialog
 * object through late-bound reflection against the Microsoft.Office.Interop.Word.Dialog type. Each
 * instance takes the next value of a static counter as its ID, so IDs are unique across all
 * dialogs and keep rising for the life of the process.
 */
using System;
using System.Reflection;
using System.Globalization;

namespace DalneBex
{
    class WdBuiltinDialogProperty
    {
        private static int propertyCount = 0;

        private WdBuiltinDialog parent;

        private int wbdpID;
        private int wbdpVersion;
        private string wbdpName = "";
        private string wbdpOldValue = "";

        public WdBuiltinDialogProperty(WdBuiltinDialog parentDialog, string propertyName, int propertyVersion)
        {
            this.parent = parentDialog;

            // The post-increment gives the current count as the ID: the first property gets 0, the
            // second 1.
            this.wbdpID = propertyCount++;
            this.wbdpVersion = propertyVersion;
            this.wbdpName = propertyName;
        }

        public WdBuiltinDialog Parent
        {
            get { return this.parent; }
        }

        public int ID
        {
            get { return this.wbdpID; }
        }

        /// <summary>
        /// Returns one more than the highest ID handed out so far; after three properties it is 3.
        /// </summary>
        public int maxID
        {
            get { return WdBuiltinDialogProperty.propertyCount; }
        }

        public int Version
        {
            get { return this.wbdpVersion; }
        }

        public string Name
        {
            get { return this.wbdpName; }
        }

        public string Value
        {
            get 
            {
                Type t = typeof(Microsoft.Office.Interop.Word.Dialog);
                // With no dialog object the getter returns "N/A" rather than throwing. With one, a
                // name the dialog lacks makes InvokeMember throw, and a null result makes ToString
                // throw.
                object value = "N/A";

                if (this.parent.DialogObject != null)
                {
                    value = t.InvokeMember(wbdpName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty, null,
                    this.parent.DialogObject, null, CultureInfo.InvariantCulture);
                }
                return value.ToString();
            }
            set
            {
                // Without a dialog object the assignment is silently dropped. Otherwise the value
                // is passed as a string, and converting it is left to the dialog.
                if (this.parent.DialogObject == null)
                    return;

                Type t = typeof(Microsoft.Office.Interop.Word.Dialog);

                t.InvokeMember(wbdpName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.SetProperty, null,
                    this.parent.DialogObject, new object[] { value }, CultureInfo.InvariantCulture);
            }
        }

        public string OldValue
        {
            get { return this.wbdpOldValue; }
        }
    }
}
