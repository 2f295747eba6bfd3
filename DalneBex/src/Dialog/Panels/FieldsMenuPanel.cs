using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DalneBex.Dialog.Panels
{
    /// <summary>
    /// List of field names shown in a drop-down under a cell of the field relations grid: one row
    /// of ItemSize pixels per entry of Fields, inside a one pixel frame. A click or Enter chooses
    /// the row under the mouse or the current row and asks, through OnNeedToClose, to be closed;
    /// Escape, or any other way of closing, leaves Cancelled set.
    /// </summary>
    public partial class FieldsMenuPanel : UserControl
    {
        private int itemSize = 24;
        private List<object> fields = new List<object>();
        private bool cancelled = true;
        private int selectedIndex = -1;

        [Browsable(true)]
        public event EventHandler OnNeedToClose;

        public FieldsMenuPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Row height of the entries added afterwards.
        /// </summary>
        public int ItemSize
        {
            get { return itemSize; }
            set
            {
                itemSize = value;
                dataGrid.RowTemplate.Height = value;
            }
        }

        /// <summary>
        /// The entries, shown by their text.
        /// </summary>
        public List<object> Fields
        {
            get { return fields; }
            set
            {
                fields = value;
                dataGrid.Rows.Clear();
                foreach (object entry in fields)
                {
                    dataGrid.Rows.Add(Convert.ToString(entry));
                }
            }
        }

        /// <summary>
        /// Offset of the list inside the frame; the caller adds it on both sides when sizing the
        /// drop-down.
        /// </summary>
        public Point DataGridLocation
        {
            get { return dataGrid.Location; }
        }

        public bool Cancelled
        {
            get { return cancelled; }
        }

        /// <summary>
        /// Index in Fields of the chosen entry; -1 until one is chosen.
        /// </summary>
        public int SelectedIndex
        {
            get { return selectedIndex; }
        }

        private void choose(int index)
        {
            if (index < 0)
            {
                return;
            }
            selectedIndex = index;
            cancelled = false;
            needToClose();
        }

        private void needToClose()
        {
            if (OnNeedToClose != null)
            {
                OnNeedToClose(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The row under the mouse becomes the current row, like a menu highlight.
        /// </summary>
        private void onDataGridCellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                dataGrid.CurrentCell = dataGrid.Rows[e.RowIndex].Cells[0];
            }
        }

        private void onDataGridCellClick(object sender, DataGridViewCellEventArgs e)
        {
            choose(e.RowIndex);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Enter)
            {
                choose(dataGrid.CurrentCell != null ? dataGrid.CurrentCell.RowIndex : -1);
                return true;
            }
            if (keyData == Keys.Escape)
            {
                needToClose();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Focus given to the panel goes on to the list, so the keys work at once.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            dataGrid.Focus();
        }
    }
}
