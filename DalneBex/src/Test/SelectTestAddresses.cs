using System.Collections.Generic;
using System.Windows.Forms;
using DalneBex.Model;

namespace DalneBex.Test
{
    /// <summary>
    /// Developer form (Ctrl+Shift+F11 in the address wizard): pick one of the sample addresses to
    /// put in place of the current one. OK is possible once one sample is checked.
    /// </summary>
    public partial class SelectTestAddresses : Form
    {
        public SelectTestAddresses(KeyValuePair<string, Address>[] samples)
        {
            InitializeComponent();
            foreach (var sample in samples)
            {
                checkedListBox1.Items.Add(sample);
            }
            buttonOK.Enabled = false;
        }

        /// <summary>
        /// Checking a sample unchecks the one checked before, so exactly one is taken.
        /// </summary>
        private void onItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (e.NewValue == CheckState.Checked)
            {
                foreach (int index in checkedListBox1.CheckedIndices)
                {
                    if (index != e.Index)
                        checkedListBox1.SetItemChecked(index, false);
                }
            }
            buttonOK.Enabled = e.NewValue == CheckState.Checked;
        }
    }
}
