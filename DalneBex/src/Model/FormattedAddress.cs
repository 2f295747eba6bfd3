/*
 * Holds an address twice: initialLines keeps the lines as received, and lines holds the lines as
 * shown. SetAddress fills both lists from the same array. Text builds the display string from
 * lines. ChangeAddressCase rebuilds each shown line from its initial counterpart, so it needs both
 * lists to have the same length.
 */
namespace DalneBex.Model
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    
    using DalneBex.Settings;

    [Serializable]
    [ComVisible(false)]
    public class FormattedAddress
    {
        /// <summary>
        /// The source copy lets case changes be redone or undone at any time without losing the
        /// original spelling.
        /// </summary>
        private List<string> initialLines = new List<string>();
        private List<string> lines = new List<string>();

        public FormattedAddress()
        {
        }

        public FormattedAddress(string[] lines)
        {
            SetAddress(lines);
        }

        /// <summary>
        /// A null array clears both lists and leaves the address empty.
        /// </summary>
        public void SetAddress(string[] lines)
        {
            this.initialLines.Clear();
            if (lines != null)
            {
                for (int i = 0; i < lines.Length; i++)
                {
                    this.initialLines.Add(lines[i]);
                }
            }
            this.lines.Clear();
            if (lines != null)
            {
                for (int j = 0; j < lines.Length; j++)
                {
                    this.lines.Add(lines[j]);
                }
            }
        }

        public List<string> InitialLines
        {
            get { return this.initialLines; }
            set { this.initialLines = value; }
        }

        public List<string> Lines
        {
            get { return this.lines; }
            set { this.lines = value; }
        }

        public bool HasValue
        {
            // Blank lines count here, so the lines "" and "" give true even though Text returns an
            // empty string.
            get { return (this.lines.Count > 0); }
        }

        /// <summary>
        /// Joins the non-blank lines with line breaks, so blank lines leave no break of their own.
        /// </summary>
        public string Text()
        {
            string str = string.Empty;
            for (int i = 0; i < this.lines.Count; i++)
            {
                if (this.Lines[i].Trim().Length > 0)
                {
                    // For lines "A", "", "B" the result is "A\r\nB" on Windows.
                    str = str + (str.Length > 0 ? Environment.NewLine : string.Empty) + this.Lines[i];
                }
            }

            // The marker is added only when at least one line has content.
            if (str.Length > 0)
            {
                if (AddinModel.Instance.Settings.DeveloperSettingAddFormattedWebService)
                {
                    str = str + Environment.NewLine + "(formatted web service)";
                }
            }
            return str;
        }

        /// <summary>
        /// Iterates over lines but indexes initialLines, so replacing Lines through its setter with
        /// a longer list makes initialLines[i] throw.
        /// </summary>
        public void ChangeAddressCase(Address enteredAddress, ValidatedAddressCaseMode mode)
        {
            for (int i = 0; i < this.lines.Count; i++)
            {
                bool changeCase = false;
                if (enteredAddress != null)
                {
                    // The match is a case-sensitive substring search under the current culture:
                    // first name "Anna" keeps the line "Anna Berg" as entered, but not "ANNA
                    // BERG".
                    if (!changeCase && (enteredAddress.FirstName.Trim().Length > 0) &&
                         (this.initialLines[i].IndexOf(enteredAddress.FirstName, StringComparison.CurrentCulture) >= 0))
                    {
                        changeCase = true;
                    }

                    if (!changeCase && (enteredAddress.LastName.Trim().Length > 0) &&
                         (this.initialLines[i].IndexOf(enteredAddress.LastName, StringComparison.CurrentCulture) >= 0))
                    {
                        changeCase = true;
                    }

                    if (!changeCase && (enteredAddress.CompanyName.Trim().Length > 0) &&
                         (this.initialLines[i].IndexOf(enteredAddress.CompanyName, StringComparison.CurrentCulture) >= 0))
                    {
                        changeCase = true;
                    }
                }

                // Matched lines are restored from the source, which also undoes an earlier case
                // change on them.
                if (changeCase)
                {
                    this.lines[i] = this.initialLines[i];
                }
                else
                {
                    this.lines[i] = Address.ChangeTextCase(this.initialLines[i], mode);
                }
            }
        }
    }
}
