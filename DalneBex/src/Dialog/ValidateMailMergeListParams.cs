using System;
using System.Windows.Forms;
using DalneBex.Settings;

namespace DalneBex.Dialog
{
    /// <summary>
    /// The parameters of the mail merge list check: whether the recipient list is validated. OK
    /// stores the choice in the registry settings.
    /// </summary>
    public partial class ValidateMailMergeListParams : Form
    {
        public ValidateMailMergeListParams()
        {
            InitializeComponent();

            this.Text = AddinModel.Instance.GetLocalizedText("Ribbon.rbValidateRecipientList");
            this.buttonOK.Text = AddinModel.Instance.GetLocalizedText("MessageBoxForm.Buttton.OK");
            this.buttonCancel.Text = AddinModel.Instance.GetLocalizedText("OptionsForm.Cancel");
            this.chValidateMailMergeList.Checked = RegistrySettings.Instance.chValidateMailMergeList;
        }

        private void onOKClicked(object sender, EventArgs e)
        {
            RegistrySettings.Instance.chValidateMailMergeList = this.chValidateMailMergeList.Checked;
        }
    }
}
