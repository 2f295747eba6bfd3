using DalneBex.Dialog.CustomControls;
using System.Windows.Forms;
namespace DalneBex.Dialog
{
    public partial class MessageBoxForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private TableLayoutPanel panelImageAndText;
        private Panel panelButtons;
        private CustomButton buttonCancel;
        private CustomButton buttonOK;
        private CustomCheckBox checkBox;
        private PictureBox pictureBoxImage;
        private Label labelText;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelButtons = new System.Windows.Forms.Panel();
            this.checkBox = new CustomControls.CustomCheckBox();
            this.buttonOK = new CustomControls.CustomButton();
            this.buttonCancel = new CustomControls.CustomButton();
            this.panelImageAndText = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBoxImage = new System.Windows.Forms.PictureBox();
            this.labelText = new System.Windows.Forms.Label();
            this.panelButtons.SuspendLayout();
            this.panelImageAndText.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxImage)).BeginInit();
            this.SuspendLayout();
            // 
            // panelButtons
            // 
            this.panelButtons.BackColor = System.Drawing.Color.FromArgb(0xED, 0xED, 0xED);
            this.panelButtons.Controls.Add(this.checkBox);
            this.panelButtons.Controls.Add(this.buttonOK);
            this.panelButtons.Controls.Add(this.buttonCancel);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Location = new System.Drawing.Point(0, 62);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(374, 60);
            this.panelButtons.TabIndex = 2;
            // 
            // checkBox
            // 
            this.checkBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBox.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.checkBox.Location = new System.Drawing.Point(14, 19);
            this.checkBox.Name = "checkBox";
            this.checkBox.Size = new System.Drawing.Size(170, 24);
            this.checkBox.TabIndex = 4;
            this.checkBox.Visible = false;
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.HighlitedImage = null;
            this.buttonOK.Image = null;
            this.buttonOK.Location = new System.Drawing.Point(197, 19);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Selected = false;
            this.buttonOK.Size = new System.Drawing.Size(78, 24);
            this.buttonOK.Style = CustomControls.ButtonStyles.Default;
            this.buttonOK.TabIndex = 3;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.HighlitedImage = null;
            this.buttonCancel.Image = null;
            this.buttonCancel.Location = new System.Drawing.Point(281, 19);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Selected = false;
            this.buttonCancel.Size = new System.Drawing.Size(78, 24);
            this.buttonCancel.Style = CustomControls.ButtonStyles.Default;
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // panelImageAndText
            // 
            this.panelImageAndText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelImageAndText.ColumnCount = 2;
            this.panelImageAndText.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.panelImageAndText.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.panelImageAndText.Controls.Add(this.pictureBoxImage, 0, 0);
            this.panelImageAndText.Controls.Add(this.labelText, 1, 0);
            this.panelImageAndText.Location = new System.Drawing.Point(14, 12);
            this.panelImageAndText.Name = "panelImageAndText";
            this.panelImageAndText.RowCount = 1;
            this.panelImageAndText.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.panelImageAndText.Size = new System.Drawing.Size(348, 38);
            this.panelImageAndText.TabIndex = 3;
            // 
            // pictureBoxImage
            // 
            this.pictureBoxImage.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.pictureBoxImage.Location = new System.Drawing.Point(3, 3);
            this.pictureBoxImage.Name = "pictureBoxImage";
            this.pictureBoxImage.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxImage.TabIndex = 1;
            this.pictureBoxImage.TabStop = false;
            // 
            // labelText
            // 
            this.labelText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelText.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelText.ForeColor = System.Drawing.Color.FromArgb(68, 68, 68);
            this.labelText.Location = new System.Drawing.Point(41, 3);
            this.labelText.Margin = new System.Windows.Forms.Padding(3);
            this.labelText.Name = "labelText";
            this.labelText.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.labelText.Size = new System.Drawing.Size(304, 32);
            this.labelText.TabIndex = 2;
            this.labelText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // MessageBoxForm
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(0xFA, 0xFA, 0xFA);
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(374, 122);
            this.Controls.Add(this.panelImageAndText);
            this.Controls.Add(this.panelButtons);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MessageBoxForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MessageBoxForm";
            this.panelButtons.ResumeLayout(false);
            this.panelImageAndText.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxImage)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
