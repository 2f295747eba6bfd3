using System;
using System.ComponentModel;
using System.Windows.Forms;
using DalneBex.AutoUpdate;
using DalneBex.Dialog.CustomControls;

namespace DalneBex.Options
{
    /// <summary>
    /// The options dialog: the list of pages on the left, the chosen page on the right. The pages
    /// change the settings in place; OK saves them to Settings.xml, Cancel or the close box rolls
    /// them back, language included.
    /// </summary>
    public partial class OptionsFormNew : Form
    {
        private OptionsPage[] pages;
        private CustomButton[] pageButtons;
        private OptionsPage currentPage;

        public OptionsFormNew()
        {
            InitializeComponent();

            this.pages = new OptionsPage[] { this.optionsPageGeneral, this.optionsPageInsertParameters, this.optionsPageReturnAddress, this.optionsPageDeveloper };
            this.pageButtons = new CustomButton[] { this.buttonPageGeneral, this.buttonPageInsertParameters, this.buttonPageReturnAddress, this.buttonPageDeveloper };
#if DEBUG
            // The developer page is listed only in debug builds.
            this.buttonPageDeveloper.Visible = true;
#endif
            // The general page closes this dialog itself when it starts an update.
            this.optionsPageGeneral.ParentForm = this;

            AddinModel.Instance.SettingsStartChanging();
            foreach (OptionsPage page in this.pages)
            {
                page.FillControls();
            }
            this.CurrentLngIdChanged();
        }

        /// <summary>
        /// Opens the dialog on the return address page instead of the general page.
        /// </summary>
        public bool StartReturnAddressPage { get; set; }

        /// <summary>
        /// An update of the add-in's own updater that the general page chose; the caller runs it
        /// once the dialog is closed.
        /// </summary>
        public UpdateInfo UpdateOnClose { get; set; }

        /// <summary>
        /// Re-reads every text of the dialog and of its pages in the current language.
        /// </summary>
        public void CurrentLngIdChanged()
        {
            this.Text = AddinModel.Instance.GetLocalizedText("Ribbon.rbOptions");
            this.buttonOK.Text = AddinModel.Instance.GetLocalizedText("MessageBoxForm.Buttton.OK");
            this.buttonCancel.Text = AddinModel.Instance.GetLocalizedText("OptionsForm.Cancel");
            Utils.SetTooltipForControl(this.buttonCancel, AddinModel.Instance.GetLocalizedText("Tooltips.buttonCancel"));

            for (int i = 0; i < this.pages.Length; i++)
            {
                this.pages[i].CurrentLngIdChanged();
                this.pageButtons[i].Text = this.pages[i].Title;
                Utils.SetTooltipForControl(this.pageButtons[i], this.pages[i].Description);
            }
        }

        private void showPage(OptionsPage page)
        {
            this.currentPage = page;
            for (int i = 0; i < this.pages.Length; i++)
            {
                this.pages[i].Visible = this.pages[i] == page;
                this.pageButtons[i].Selected = this.pages[i] == page;
            }

            // The general page checks for updates the first time it is shown.
            if (page == this.optionsPageGeneral)
            {
                this.optionsPageGeneral.OnShown();
            }
        }

        private void openHelp()
        {
            Utils.OpenHelp(this.currentPage.GetHelpLink());
        }

        #region Handlers

        private void onFormShown(object sender, EventArgs e)
        {
            this.showPage(this.StartReturnAddressPage ? (OptionsPage)this.optionsPageReturnAddress : this.optionsPageGeneral);
        }

        private void onPageButtonClicked(object sender, EventArgs e)
        {
            this.showPage(this.pages[Array.IndexOf(this.pageButtons, sender)]);
        }

        private void onFormClosed(object sender, FormClosedEventArgs e)
        {
            if (this.DialogResult == DialogResult.OK)
            {
                AddinModel.Instance.SettingsSave(Utils.AssemblyVersion());
            }
            else
            {
                AddinModel.Instance.SettingsCancel();
            }
        }

        private void onHelpButtonClicked(object sender, CancelEventArgs e)
        {
            // Cancelling keeps Windows Forms out of its "What's this?" mode.
            e.Cancel = true;
            this.openHelp();
        }

        private void onFormKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                e.Handled = true;
                this.openHelp();
            }
        }

        #endregion //Handlers
    }
}
