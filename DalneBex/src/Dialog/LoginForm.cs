using System.Windows.Forms;

namespace DalneBex.Dialog
{
    /// <summary>
    /// Asks for the user name and password of a proxy that answered 407 (proxy authentication
    /// required). OK hands them back; Cancel gives up the request.
    /// </summary>
    public partial class LoginForm : Form
    {
        public LoginForm()
        {
            InitializeComponent();

            this.Text = AddinModel.Instance.GetLocalizedText("MessageBoxForm.Caption");
            this.buttonOK.Text = AddinModel.Instance.GetLocalizedText("MessageBoxForm.Buttton.OK");
            this.buttonCancel.Text = AddinModel.Instance.GetLocalizedText("OptionsForm.Cancel");
        }

        /// <summary>
        /// The proxy that asks for the credentials, shown at the top of the dialog.
        /// </summary>
        public string ProxyName
        {
            get { return this.labelProxyName.Text; }
            set { this.labelProxyName.Text = value; }
        }

        public string UserName
        {
            get { return this.textBoxUserName.Text; }
            set { this.textBoxUserName.Text = value; }
        }

        public string Password
        {
            get { return this.textBoxPassword.Text; }
            set { this.textBoxPassword.Text = value; }
        }
    }
}
