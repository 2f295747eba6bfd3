using System.Windows.Forms;

namespace DalneBex.Options
{
    /// <summary>
    /// One page of the options dialog. The dialog lists the pages by Title, fills them from the
    /// settings with FillControls and re-localizes them with CurrentLngIdChanged; each page writes
    /// its changes straight into AddinModel.Instance.Settings.
    /// </summary>
    public abstract partial class OptionsPage : UserControl
    {
        protected OptionsPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Caption of the page's entry in the dialog's page list.
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Heading of the page; the dialog shows it as the tooltip of the page's entry.
        /// </summary>
        public string Description { get; set; }

        internal abstract void CurrentLngIdChanged();

        /// <summary>
        /// A page without a help page of its own returns an empty link, which opens nothing.
        /// </summary>
        internal virtual string GetHelpLink()
        {
            return string.Empty;
        }

        public abstract void FillControls();
    }
}
