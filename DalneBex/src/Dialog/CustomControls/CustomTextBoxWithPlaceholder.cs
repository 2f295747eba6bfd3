/*
 * Extends a TextBox with placeholder text by adding a child Panel over the box while it is empty
 * and painting the placeholder string on that panel. The Enter, Leave and TextChanged handlers,
 * and OnPaint, call DrawPlaceholder and RemovePlaceholder to add or drop the panel as the text
 * length changes. placeholderPanel being null means no overlay is attached. Invalidating the box
 * is forwarded to the panel so that property changes repaint it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DalneBex.Dialog.CustomControls
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public class CustomTextBoxWithPlaceholder : TextBox
    {

        private string placeholderText = "";
        private Color placeholderColor = Styles.PlaceholderFontColor;
        private string tooltipText = "";

        /// <summary>
        /// Non-null exactly while the overlay is in this.Controls; DrawPlaceholder and
        /// RemovePlaceholder set and clear it together with the Controls change.
        /// </summary>
        private Panel placeholderPanel;

        /// <summary>
        /// Owned by this control and replaced whenever PlaceholderColor is set.
        /// </summary>
        private SolidBrush placeholderBrush;

        public CustomTextBoxWithPlaceholder()
        {
            Initialize();
            this.ResizeRedraw = true;
        }

        private void Initialize()
        {
            placeholderBrush = new SolidBrush(placeholderColor);
            placeholderPanel = null;
            // The box is still empty here, so the overlay is created at construction.
            DrawPlaceholder();

            // Attach methods to the control
            this.Enter += new System.EventHandler(HasFocus);
            this.Leave += new System.EventHandler(FocusLeaved);
            this.TextChanged += new System.EventHandler(OnTextChanged);
        }

        #region Drawing Code

        /// <summary>
        /// Does nothing when no panel is attached.
        /// </summary>
        private void RemovePlaceholder() {
            if (placeholderPanel != null) {
                this.Controls.Remove(placeholderPanel);
                placeholderPanel = null;
            }
        }

        private void DrawPlaceholder() {
            // Both checks are needed: the first avoids stacking a second panel, the second avoids
            // covering text that is already present.
            if (placeholderPanel == null && this.TextLength <= 0) {
                placeholderPanel = new Panel();
                placeholderPanel.Paint += new PaintEventHandler(PlaceholderPanelOnPaint);
                // Forces a Paint, where the panel positions and sizes itself.
                placeholderPanel.Invalidate();
                placeholderPanel.Click += new System.EventHandler(PlaceholderPanelOnClick);
                this.Controls.Add(placeholderPanel);

                // The panel covers the box, so the tooltip must be set on both to show wherever
                // the pointer rests.
                Utils.SetTooltipForControl(placeholderPanel, tooltipText);
                Utils.SetTooltipForControl(this, tooltipText);
            }
        }

        /// <summary>
        /// Clicks land on the overlay rather than the box, so focus is passed on by hand.
        /// </summary>
        private void PlaceholderPanelOnClick(object sender, System.EventArgs e) {
            this.Focus();
        }

        private void PlaceholderPanelOnPaint(object sender, PaintEventArgs e) {
            // Mono still paints a panel after RemovePlaceholder has taken it off the box.
            if (placeholderPanel == null)
                return;
            // Position and size are reapplied on every paint so the panel follows the box's
            // current size and Multiline mode.
            if (!this.Multiline) {
                placeholderPanel.Location = new Point(1, 0);
            }
            else {
                placeholderPanel.Location = new Point(4, 0);
            }

            placeholderPanel.Height = this.Height;
            placeholderPanel.Width = this.Width;
            placeholderPanel.Anchor = AnchorStyles.Left | AnchorStyles.Right;

            Graphics g = e.Graphics;
            // Offsets combine, e.g. single-line: panel x 1 plus text x -2 puts the text at x -1
            // relative to the box.
            g.DrawString(placeholderText, this.Font, placeholderBrush, new PointF(-2, -1));
        }

        private void HasFocus(object sender, System.EventArgs e) {
            // Remove-then-draw replaces any existing overlay with a freshly created panel.
            if (this.TextLength <= 0) {
                RemovePlaceholder();
                DrawPlaceholder();
            }
        }

        private void FocusLeaved(object sender, System.EventArgs e) {
            if (this.TextLength > 0) {
                RemovePlaceholder();
            }
            else {
                // With the box still empty the panel stays, and only a repaint is requested.
                this.Invalidate();
            }
        }

        private void OnTextChanged(object sender, System.EventArgs e) {
            // Typing the first character drops the overlay, and clearing the text brings it back.
            if (this.TextLength > 0) {
                RemovePlaceholder();
            }
            else {
                DrawPlaceholder();
            }
        }

        #endregion

        #region Declarations
        [System.ComponentModel.Description("Placeholder text")]
        [System.ComponentModel.Category("Placeholder")]
        public string PlaceholderText {
            get => placeholderText;
            set {
                placeholderText = value;
                // Through OnInvalidated this also repaints the panel showing the new text.
                this.Invalidate();
            }
        }

        [System.ComponentModel.Category("Placeholder")]
        [System.ComponentModel.Description("Placeholder color")]
        public Color PlaceholderColor {
            get => placeholderColor;
            set {
                // Color.Empty resets to the default placeholder colour from Styles.
                if (value == Color.Empty) {
                    placeholderColor = Styles.PlaceholderFontColor;
                }
                else {
                    placeholderColor = value;
                }
                // The previous brush is disposed before the new one replaces it.
                if (placeholderBrush != null)
                    placeholderBrush.Dispose();
                placeholderBrush = new SolidBrush(placeholderColor);
                this.Invalidate();
            }
        }
        public string TooltipText {
            get => tooltipText;
            set {
                tooltipText = value;
                Utils.SetTooltipForControl(this, tooltipText);
                // The panel's tooltip is updated only while it exists, and DrawPlaceholder applies
                // the current text to any panel created later.
                if (placeholderPanel != null) {
                    Utils.SetTooltipForControl(placeholderPanel, tooltipText);
                }
            }
        }

        public override bool AutoSize {
            get {
                return base.AutoSize;
            }
            set {
                base.AutoSize = value;
            }
        }

        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);
            // Recreates the overlay if the box is empty and none is attached.
            DrawPlaceholder();
        }
        protected override void OnInvalidated(InvalidateEventArgs e) {
            base.OnInvalidated(e);
            // The panel is a separate child control, so it needs its own invalidation to repaint
            // with the box.
            if (placeholderPanel != null)
                placeholderPanel.Invalidate();
        }
        #endregion

        protected override void OnGotFocus(System.EventArgs e) {
            // The parent is repainted when focus is gained or lost.
            this.Parent.Invalidate();
            base.OnGotFocus(e);
        }

        protected override void OnLostFocus(System.EventArgs e) {
            this.Parent.Invalidate();
            base.OnLostFocus(e);
        }

    }
}
