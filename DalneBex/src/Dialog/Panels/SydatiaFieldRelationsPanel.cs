/*
 * Shows a two-column grid of FieldRelation rows. The second column is painted by hand and opens a
 * popup list of source fields when clicked. When bsDataSourceFields gets a new source,
 * onDataSourceChanged rebuilds fieldWrappers. A click in column 1 calls showFieldsMenu, which
 * marks the row in indexInEdit and shows a ToolStripDropDown hosting a new FieldsMenuPanel. When
 * that drop-down closes, popupClosed reads the panel's Cancelled and SelectedIndex, unlinks the
 * chosen field from any other row, assigns it to the edited row and resets indexInEdit.
 * fieldWrappers must be built before the first click, because showFieldsMenu reads its Count.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using DalneBex.OfficeUtils;

namespace DalneBex.Dialog.Panels {
	/// <summary>
	/// Grid of mailing fields with a popup list for choosing one data source field per row.
	/// </summary>
	public class SydatiaFieldRelationsPanel : UserControl {
		private IContainer components;
		private DataGridView dgvSydatiaFieldRelations;
		private DataGridViewComboBoxColumn dataGridViewComboBoxColumn1;
		/// <summary>
		/// Assigning this source's DataSource fires onDataSourceChanged, which rebuilds the menu
		/// entries.
		/// </summary>
		public BindingSource bsDataSourceFields;
    public BindingSource bsSydatiaFieldRelations;
    private Panel panelTable;
    private Label labelFields;
    private Label labelSourceFields;
    private DataGridViewComboBoxColumn dataGridViewComboBoxColumn2;
    private DataGridViewComboBoxColumn dataGridViewComboBoxColumn3;
    private Dialog.CustomControls.CustomStrokeLine customStrokeLineTop;
    public Label labelTitle;
    private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
    /// <summary>
    /// Grid column 0, bound to SydatiaField and read-only.
    /// </summary>
    private DataGridViewTextBoxColumn dgvSydatiaColumn;
    /// <summary>
    /// Grid column 1, bound to DataSourceFieldWrapper and read-only; in this class its value
    /// changes only in popupClosed and clearIfUsed.
    /// </summary>
    private DataGridViewTextBoxColumn DataSourceFieldFieldWrapper;

    /// <summary>
    /// Menu entries: the localized "no field" text followed by each source field's NativeName; null
    /// until the data source first changes.
    /// </summary>
    List<object> fieldWrappers;

    /// <summary>
    /// Cap on visible menu entries; longer lists keep the capped height.
    /// </summary>
    int maxItemsCountInMenu = 19;

    /// <summary>
    /// Both are replaced on every click; popupClosed reads fieldsMenuPanel after its drop-down has
    /// closed.
    /// </summary>
    FieldsMenuPanel fieldsMenuPanel;
    ToolStripDropDown menuPopup;

    /// <summary>
    /// The last popup is not held by components, so it is disposed here separately.
    /// </summary>
    protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			if (disposing && (menuPopup != null)) {
				menuPopup.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The grid sits at y 30 inside panelTable with its own headers hidden, so the two white
		/// labels at y 8 act as its column headers.
		/// </summary>
		private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
      this.dgvSydatiaFieldRelations = new System.Windows.Forms.DataGridView();
      this.dgvSydatiaColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.DataSourceFieldFieldWrapper = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.bsSydatiaFieldRelations = new System.Windows.Forms.BindingSource(this.components);
      this.dataGridViewComboBoxColumn1 = new System.Windows.Forms.DataGridViewComboBoxColumn();
      this.panelTable = new System.Windows.Forms.Panel();
      this.labelFields = new System.Windows.Forms.Label();
      this.labelSourceFields = new System.Windows.Forms.Label();
      this.dataGridViewComboBoxColumn2 = new System.Windows.Forms.DataGridViewComboBoxColumn();
      this.dataGridViewComboBoxColumn3 = new System.Windows.Forms.DataGridViewComboBoxColumn();
      this.labelTitle = new System.Windows.Forms.Label();
      this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.customStrokeLineTop = new DalneBex.Dialog.CustomControls.CustomStrokeLine();
      this.bsDataSourceFields = new System.Windows.Forms.BindingSource(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.dgvSydatiaFieldRelations)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.bsSydatiaFieldRelations)).BeginInit();
      this.panelTable.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.bsDataSourceFields)).BeginInit();
      this.SuspendLayout();
      // 
      // dgvSydatiaFieldRelations
      // 
      this.dgvSydatiaFieldRelations.AllowUserToAddRows = false;
      this.dgvSydatiaFieldRelations.AllowUserToDeleteRows = false;
      this.dgvSydatiaFieldRelations.AllowUserToResizeColumns = false;
      this.dgvSydatiaFieldRelations.AllowUserToResizeRows = false;
      this.dgvSydatiaFieldRelations.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.dgvSydatiaFieldRelations.AutoGenerateColumns = false;
      this.dgvSydatiaFieldRelations.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
      this.dgvSydatiaFieldRelations.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.dgvSydatiaFieldRelations.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
      this.dgvSydatiaFieldRelations.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
      this.dgvSydatiaFieldRelations.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
      this.dgvSydatiaFieldRelations.ColumnHeadersVisible = false;
      this.dgvSydatiaFieldRelations.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgvSydatiaColumn,
            this.DataSourceFieldFieldWrapper});
      this.dgvSydatiaFieldRelations.DataSource = this.bsSydatiaFieldRelations;
      this.dgvSydatiaFieldRelations.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(212)))), ((int)(((byte)(212)))));
      this.dgvSydatiaFieldRelations.Location = new System.Drawing.Point(0, 30);
      this.dgvSydatiaFieldRelations.Name = "dgvSydatiaFieldRelations";
      this.dgvSydatiaFieldRelations.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
      this.dgvSydatiaFieldRelations.RowHeadersVisible = false;
      dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
      dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
      dataGridViewCellStyle1.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
      dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
      dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
      this.dgvSydatiaFieldRelations.RowsDefaultCellStyle = dataGridViewCellStyle1;
      this.dgvSydatiaFieldRelations.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
      this.dgvSydatiaFieldRelations.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.dgvSydatiaFieldRelations.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
      this.dgvSydatiaFieldRelations.RowTemplate.DefaultCellStyle.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
      this.dgvSydatiaFieldRelations.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
      this.dgvSydatiaFieldRelations.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
      this.dgvSydatiaFieldRelations.RowTemplate.Height = 26;
      this.dgvSydatiaFieldRelations.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
      this.dgvSydatiaFieldRelations.Size = new System.Drawing.Size(600, 364);
      this.dgvSydatiaFieldRelations.TabIndex = 1;
      this.dgvSydatiaFieldRelations.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.onDataGridCellClick);
      this.dgvSydatiaFieldRelations.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.onDataGridCellPainting);
      // 
      // dgvSydatiaColumn
      // 
      this.dgvSydatiaColumn.DataPropertyName = "SydatiaField";
      this.dgvSydatiaColumn.Frozen = true;
      this.dgvSydatiaColumn.HeaderText = "sydatia Field";
      this.dgvSydatiaColumn.Name = "dgvSydatiaColumn";
      this.dgvSydatiaColumn.ReadOnly = true;
      this.dgvSydatiaColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
      this.dgvSydatiaColumn.Width = 303;
      // 
      // DataSourceFieldFieldWrapper
      // 
      this.DataSourceFieldFieldWrapper.DataPropertyName = "DataSourceFieldWrapper";
      this.DataSourceFieldFieldWrapper.Frozen = true;
      this.DataSourceFieldFieldWrapper.HeaderText = "Data Source Field";
      this.DataSourceFieldFieldWrapper.Name = "DataSourceFieldFieldWrapper";
      this.DataSourceFieldFieldWrapper.ReadOnly = true;
      this.DataSourceFieldFieldWrapper.Resizable = System.Windows.Forms.DataGridViewTriState.False;
      this.DataSourceFieldFieldWrapper.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.DataSourceFieldFieldWrapper.Width = 297;
      // 
      // bsSydatiaFieldRelations
      // 
      this.bsSydatiaFieldRelations.DataSource = typeof(DalneBex.FieldRelation);
      // 
      // dataGridViewComboBoxColumn1
      // 
      this.dataGridViewComboBoxColumn1.DataPropertyName = "DataSourceFieldWrapper";
      this.dataGridViewComboBoxColumn1.HeaderText = "Data Source Field";
      this.dataGridViewComboBoxColumn1.Name = "dataGridViewComboBoxColumn1";
      this.dataGridViewComboBoxColumn1.Width = 200;
      // 
      // panelTable
      // 
      this.panelTable.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(154)))), ((int)(((byte)(156)))), ((int)(((byte)(161)))));
      this.panelTable.Controls.Add(this.labelFields);
      this.panelTable.Controls.Add(this.dgvSydatiaFieldRelations);
      this.panelTable.Controls.Add(this.labelSourceFields);
      this.panelTable.Location = new System.Drawing.Point(30, 67);
      this.panelTable.Name = "panelTable";
      this.panelTable.Size = new System.Drawing.Size(600, 363);
      this.panelTable.TabIndex = 14;
      // 
      // labelFields
      // 
      this.labelFields.AutoSize = true;
      this.labelFields.BackColor = System.Drawing.Color.Transparent;
      this.labelFields.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.labelFields.ForeColor = System.Drawing.Color.White;
      this.labelFields.Location = new System.Drawing.Point(7, 8);
      this.labelFields.Name = "labelFields";
      this.labelFields.Size = new System.Drawing.Size(70, 15);
      this.labelFields.TabIndex = 9;
      this.labelFields.Text = "sydatia Fields";
      // 
      // labelSourceFields
      // 
      this.labelSourceFields.AutoSize = true;
      this.labelSourceFields.BackColor = System.Drawing.Color.Transparent;
      this.labelSourceFields.Font = new System.Drawing.Font("Segoe UI Semibold", 9F);
      this.labelSourceFields.ForeColor = System.Drawing.Color.White;
      this.labelSourceFields.Location = new System.Drawing.Point(306, 8);
      this.labelSourceFields.Name = "labelSourceFields";
      this.labelSourceFields.Size = new System.Drawing.Size(105, 15);
      this.labelSourceFields.TabIndex = 10;
      this.labelSourceFields.Text = "Data Source Fields";
      // 
      // dataGridViewComboBoxColumn2
      // 
      this.dataGridViewComboBoxColumn2.DataPropertyName = "DataSourceFieldWrapper";
      this.dataGridViewComboBoxColumn2.HeaderText = "Data Source Field";
      this.dataGridViewComboBoxColumn2.Name = "dataGridViewComboBoxColumn2";
      this.dataGridViewComboBoxColumn2.Width = 300;
      // 
      // dataGridViewComboBoxColumn3
      // 
      this.dataGridViewComboBoxColumn3.DataPropertyName = "DataSourceFieldWrapper";
      this.dataGridViewComboBoxColumn3.Frozen = true;
      this.dataGridViewComboBoxColumn3.HeaderText = "Data Source Field";
      this.dataGridViewComboBoxColumn3.Name = "dataGridViewComboBoxColumn3";
      this.dataGridViewComboBoxColumn3.Resizable = System.Windows.Forms.DataGridViewTriState.False;
      this.dataGridViewComboBoxColumn3.Width = 300;
      // 
      // labelTitle
      // 
      this.labelTitle.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.labelTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
      this.labelTitle.Location = new System.Drawing.Point(27, 15);
      this.labelTitle.Margin = new System.Windows.Forms.Padding(0);
      this.labelTitle.Name = "labelTitle";
      this.labelTitle.Size = new System.Drawing.Size(570, 21);
      this.labelTitle.TabIndex = 15;
      this.labelTitle.Text = "Match the sydatia and data source fields";
      // 
      // dataGridViewTextBoxColumn1
      // 
      this.dataGridViewTextBoxColumn1.DataPropertyName = "DataSourceFieldWrapper";
      this.dataGridViewTextBoxColumn1.Frozen = true;
      this.dataGridViewTextBoxColumn1.HeaderText = "Data Source Field";
      this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
      this.dataGridViewTextBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
      this.dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.dataGridViewTextBoxColumn1.Width = 300;
      // 
      // customStrokeLineTop
      // 
      this.customStrokeLineTop.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(212)))), ((int)(((byte)(212)))));
      this.customStrokeLineTop.Location = new System.Drawing.Point(12, 47);
      this.customStrokeLineTop.Name = "customStrokeLineTop";
      this.customStrokeLineTop.Size = new System.Drawing.Size(636, 1);
      this.customStrokeLineTop.Style = DalneBex.Dialog.CustomControls.CustomStrokeLineStyles.Stroke;
      this.customStrokeLineTop.TabIndex = 16;
      // 
      // bsDataSourceFields
      // 
      this.bsDataSourceFields.DataSource = typeof(DalneBex.OfficeUtils.FieldWrapper);
      this.bsDataSourceFields.DataSourceChanged += new System.EventHandler(this.onDataSourceChanged);
      // 
      // SydatiaFieldRelationsPanel
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
      this.Controls.Add(this.customStrokeLineTop);
      this.Controls.Add(this.labelTitle);
      this.Controls.Add(this.panelTable);
      this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.Name = "SydatiaFieldRelationsPanel";
      this.Size = new System.Drawing.Size(660, 472);
      ((System.ComponentModel.ISupportInitialize)(this.dgvSydatiaFieldRelations)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.bsSydatiaFieldRelations)).EndInit();
      this.panelTable.ResumeLayout(false);
      this.panelTable.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.bsDataSourceFields)).EndInit();
      this.ResumeLayout(false);

		}

		#region Custom Code ------------------------------------------------------

    int _indexInEdit = -1; //Row Index

    /// <summary>
    /// Row whose source field is being picked, or -1 when none. Each change repaints both the old
    /// and the new cell so the highlight moves.
    /// </summary>
    int indexInEdit {
      get {
        return _indexInEdit;
      }
      set { 
        int oldValue = _indexInEdit;
        _indexInEdit = value;
        if (oldValue != -1) {
          dgvSydatiaFieldRelations.InvalidateCell(dgvSydatiaFieldRelations.Rows[oldValue].Cells[1]);
        }
        if (_indexInEdit != -1) {
          dgvSydatiaFieldRelations.InvalidateCell(dgvSydatiaFieldRelations.Rows[_indexInEdit].Cells[1]);
        }
      }
    }

    /// <summary>
    /// setDpi must run after InitializeComponent, because it resizes the controls created there.
    /// </summary>
    public SydatiaFieldRelationsPanel() {
      InitializeComponent();
      setDpi();
    }

    /// <summary>
    /// Reapplies localized captions to the title and column labels after a language change.
    /// </summary>
    internal void CurrentLngIdChanged(IAddinModel model, AddinModelEventArgs e) {
      labelTitle.Text = AddinModel.Instance.GetLocalizedText("SydatiaFieldRelationsPanel.labelTitle");
      labelFields.Text = AddinModel.Instance.GetLocalizedText("SydatiaFieldRelationsPanel.labelFields");
      labelSourceFields.Text = AddinModel.Instance.GetLocalizedText("SydatiaFieldRelationsPanel.labelSourceFields");
    }

    /// <summary>
    /// The grid fills panelTable below its top offset; with the designer values it becomes 600 by
    /// 363 - 30 = 333.
    /// </summary>
    private void setDpi() {
      dgvSydatiaFieldRelations.Size = new Size(panelTable.Width, panelTable.Height - dgvSydatiaFieldRelations.Top);

      // Both columns share the panel width equally; 600 gives 300 each.
      int column1Width = panelTable.Width / 2;

      dgvSydatiaFieldRelations.Columns[0].Width = column1Width;
      dgvSydatiaFieldRelations.Columns[1].Width = column1Width;

      // Row height scales from the designer value of 26 at 96 dpi.
      dgvSydatiaFieldRelations.RowTemplate.Height = DPIUtils.GetSizeFromDpiInt(dgvSydatiaFieldRelations.RowTemplate.Height);
    }

    #region DataGrid
    private void onDataGridCellPainting(object sender, DataGridViewCellPaintingEventArgs e) {
      if (e.ColumnIndex != 1) return;
      if (e.RowIndex < 0 || e.RowIndex > bsSydatiaFieldRelations.Count) return;
      
      // The grid draws nothing in this column; background, border, text, highlight and arrow are
      // all painted here.
      e.Handled = true;
      FieldRelation item = bsSydatiaFieldRelations[e.RowIndex] as FieldRelation;
      bool isEdited = (indexInEdit == e.RowIndex);

      // Only background and border come from the grid; no content part is requested, since the
      // text is drawn below.
      e.Paint(e.ClipBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.Border);
      // Arrow strip width scales with DPI from 15 at 96 dpi.
      int iconOffset = DPIUtils.GetSizeFromDpiInt(15);
      
      // The arrow strip hugs the right edge inside a one-pixel inset: a cell at X 300 with width
      // 300 and iconOffset 15 gives a strip from X 584, 15 wide and two pixels shorter than the
      // cell.
      Rectangle iconRectangle = new Rectangle(e.CellBounds.X + e.CellBounds.Width - iconOffset - 1, e.CellBounds.Y + 1, iconOffset, e.CellBounds.Height - 2);

      // A row with no field, or a field with an empty NativeName, shows only the arrow.
      if (item.DataSourceFieldWrapper != null && !string.IsNullOrEmpty(item.DataSourceFieldWrapper.NativeName)) {
        StringFormat format = new StringFormat();
        format.Alignment = StringAlignment.Near;
        format.LineAlignment = StringAlignment.Center;
        format.Trimming = StringTrimming.Word;

        Font font = e.CellStyle.Font;
        SolidBrush brush = new SolidBrush(e.CellStyle.ForeColor);

        // Text area stops before the arrow strip so long names never run under the icon.
        Rectangle rect = new Rectangle(e.CellBounds.X + e.CellStyle.Padding.Left, e.CellBounds.Y + e.CellStyle.Padding.Top, e.CellBounds.Width - e.CellStyle.Padding.Left - iconRectangle.Width, e.CellBounds.Height - e.CellStyle.Padding.Top);

        e.Graphics.DrawString(item.DataSourceFieldWrapper.NativeName, font, brush, rect, format);

        if (brush != null) brush.Dispose();
        brush = null;
        if (format != null) format.Dispose();
        format = null;
      }

      // The edited row gets a filled arrow strip and a highlight border; for row 0 the border
      // starts one pixel lower.
      if (isEdited) {
        SolidBrush backgroundBrush = new SolidBrush(Styles.HighliteMenuColor);
        e.Graphics.FillRectangle(backgroundBrush, iconRectangle);
        if (backgroundBrush != null) backgroundBrush.Dispose();
        backgroundBrush = null;
        //Draw Border
        int cellYPosition = e.RowIndex != 0 ? e.CellBounds.Y : (e.CellBounds.Y + 1);
        System.Windows.Forms.ControlPaint.DrawBorder(e.Graphics, new Rectangle(e.CellBounds.X, cellYPosition, e.CellBounds.Width, e.CellBounds.Height - 1), SystemColors.Highlight, ButtonBorderStyle.Solid);
      }

      Image arrow = DalneBex.Properties.Resources.arrow;
      // The arrow is scaled like the strip and centred in it; at 96 dpi a 7-pixel-wide image in a
      // 15-pixel strip starts (15 - 7) / 2 = 4 pixels in.
      Size imageSize = new Size(DPIUtils.GetSizeFromDpiInt(arrow.Width), DPIUtils.GetSizeFromDpiInt(arrow.Height));
      Rectangle position = new Rectangle(iconRectangle.X + (iconRectangle.Width - imageSize.Width) / 2, iconRectangle.Y + (iconRectangle.Height - imageSize.Height) / 2, imageSize.Width, imageSize.Height);
      
      e.Graphics.DrawImage(arrow, position);
      if (arrow != null) arrow.Dispose();
      arrow = null;
    }

    /// <summary>
    /// Only column 1 opens the menu; header clicks arrive with row -1 and are ignored.
    /// </summary>
    private void onDataGridCellClick(object sender, DataGridViewCellEventArgs e) {
      if (e.ColumnIndex != 1) return;
      if (e.RowIndex < 0 || e.RowIndex > bsSydatiaFieldRelations.Count) return;

      showFieldsMenu(e.ColumnIndex, e.RowIndex);
    }

    private void onDataSourceChanged(object sender, EventArgs e) {
      // Rebuilt on every source change, in the same order as bsDataSourceFields, so a menu index
      // minus one is a source index.
      fieldWrappers = new List<object>();

      // Slot 0 is always the localized "no field" entry that popupClosed treats as unmatched.
      fieldWrappers.Add(AddinModel.Instance.GetLocalizedText("SydatiaFieldRelationsPanel.fieldWrappers"));
      // Each item is cast to FieldWrapper by the foreach, so any other item type throws
      // InvalidCastException.
      foreach (FieldWrapper item in bsDataSourceFields) {
        fieldWrappers.Add(item.NativeName);
      }
    }
    #endregion

    #region FieldsMenu

    private void showFieldsMenu(int columnIndex, int rowIndex) {
      // Set before showing, so the cell repaints with its highlight while the popup is open.
      indexInEdit = rowIndex;

      // The rectangle is in grid client coordinates, which is what Show(dgvSydatiaFieldRelations,
      // point) expects.
      Rectangle cellInScreen = dgvSydatiaFieldRelations.GetCellDisplayRectangle(columnIndex, rowIndex, true);

      // The menu of an earlier click has closed; its drop-down goes with the panel it hosts.
      if (menuPopup != null) menuPopup.Dispose();
      fieldsMenuPanel = new FieldsMenuPanel();
      fieldsMenuPanel.ItemSize = 24;
      fieldsMenuPanel.Fields = fieldWrappers;
      // Height grows by ItemSize per entry up to maxItemsCountInMenu: 25 entries give 19 * 24 plus
      // twice DataGridLocation.Y, and 5 entries give 5 * 24 plus the same margin.
      fieldsMenuPanel.Size = new Size(dgvSydatiaFieldRelations.Columns[1].Width, fieldWrappers.Count > maxItemsCountInMenu ? (maxItemsCountInMenu * fieldsMenuPanel.ItemSize + fieldsMenuPanel.DataGridLocation.Y * 2) : (fieldWrappers.Count * fieldsMenuPanel.ItemSize + fieldsMenuPanel.DataGridLocation.Y * 2));
      // Closing the drop-down from here raises Closed, which ends in popupClosed.
      fieldsMenuPanel.OnNeedToClose += new EventHandler(onFieldsMenuPanelNeedToClose);

      menuPopup = new ToolStripDropDown();
      menuPopup.Closed += new ToolStripDropDownClosedEventHandler(onMenuPopupClosed);
      menuPopup.Margin = Padding.Empty;
      menuPopup.Padding = Padding.Empty;
      menuPopup.DropShadowEnabled = true;

      ToolStripControlHost panel = new ToolStripControlHost(fieldsMenuPanel);
      panel.Margin = Padding.Empty;
      panel.Padding = Padding.Empty;
      // With AutoSize off, the host keeps exactly the panel's computed size.
      panel.AutoSize = false;
      panel.Size = fieldsMenuPanel.Size;

      menuPopup.Items.Add(panel);

      // Starts one pixel up so the popup covers the cell's bottom border.
      Point point = new Point(cellInScreen.X, cellInScreen.Y + cellInScreen.Height - 1);

      //Next cell is first row and there`s need to cover fieldsMenuPopup
      if (rowIndex == 0) {
        point = new Point(cellInScreen.X, cellInScreen.Y + cellInScreen.Height);
      }

      menuPopup.Show(dgvSydatiaFieldRelations, point);
      fieldsMenuPanel.Focus();
    }

    private void onFieldsMenuPanelNeedToClose (object sender, EventArgs e) {
      // Closed fires after this call, so the result is handled in onMenuPopupClosed, not here.
      menuPopup.Close();
    }

    /// <summary>
    /// Runs for every close reason, including a click outside; popupClosed tells the cases apart
    /// only through fieldsMenuPanel.Cancelled.
    /// </summary>
    private void onMenuPopupClosed (object sender, ToolStripDropDownClosedEventArgs e) {
      popupClosed();
    }

    /// <summary>
    /// Every row holding this instance is set to null and repainted; the grid row is found through
    /// IndexOf, which assumes grid rows follow the binding source order.
    /// </summary>
    private void clearIfUsed(FieldWrapper field) {
      foreach (FieldRelation item in bsSydatiaFieldRelations) {
        // Matches by reference, so each FieldWrapper instance is linked to at most one row.
        if (item.DataSourceFieldWrapper != null && (object)(item.DataSourceFieldWrapper) == (object)field) {
          item.DataSourceFieldWrapper = null;
          dgvSydatiaFieldRelations.InvalidateCell(dgvSydatiaFieldRelations.Rows[bsSydatiaFieldRelations.IndexOf(item)].Cells[1]);
        }
      }
    }

    private void popupClosed() {
      // A cancelled menu only drops the highlight and leaves the row unchanged.
      if (fieldsMenuPanel.Cancelled) {
        indexInEdit = -1; return;
      }

      // indexInEdit is still the row set in showFieldsMenu, since it is reset only after this
      // handler.
      FieldRelation currentFieldRelations = bsSydatiaFieldRelations[indexInEdit] as FieldRelation;

      // Entry 0 leaves this row unmatched.
      if (fieldsMenuPanel.SelectedIndex == 0) {
        currentFieldRelations.DataSourceFieldWrapper = null;
      } else {
        // Menu entry 0 is the "no field" text, so source entries are shifted by one: SelectedIndex
        // 3 picks bsDataSourceFields[2].
        object selectedFieldWrapper = bsDataSourceFields[fieldsMenuPanel.SelectedIndex - 1];
        // A null source entry leaves both rows unchanged and returns before indexInEdit is reset.
        if (selectedFieldWrapper == null) return;

        // Clearing must come before the assignment below, or the current row would be cleared
        // together with the other row.
        clearIfUsed(selectedFieldWrapper as FieldWrapper);

        currentFieldRelations.DataSourceFieldWrapper = selectedFieldWrapper as FieldWrapper;
      }

      // The setter repaints the edited cell without its highlight, and that repaint also shows the
      // newly assigned name.
      indexInEdit = -1;
    }

    #endregion Fields Menu

    #endregion Custom Code ---------------------------------------------------
	}
}
