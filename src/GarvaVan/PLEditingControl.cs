/*
 * Lets a DataGridView host a FindControlPL as the editor for a cell by implementing
 * IDataGridViewEditingControl over it. The grid hands over itself, the row index and the starting
 * value, and reads the control's SelectedValue back as the formatted value. When a find finishes,
 * the control sets its change flag, marks the grid's current cell dirty and writes SelectedValue
 * straight into that cell. EditingControlDataGridView has to be set before the find events fire.
 */
using System;
using System.Windows.Forms;

namespace GarvaVan
{
    public class PLEditingControl : FindControlPL, IDataGridViewEditingControl
    {
        /// <summary>
        /// Set by the grid through EditingControlDataGridView. The event handlers use it to reach
        /// the current cell.
        /// </summary>
        private DataGridView dataGridView;
        private int rowIndex;
        /// <summary>
        /// The grid reads this flag through EditingControlValueChanged and can reset it there.
        /// Within this class it becomes true only in AfterSelection.
        /// </summary>
        private bool valueIsChanged = false;

        public PLEditingControl()
        {
            TabStop = false;
            FindControlClick += new EventHandler(PLEditingControl_FindControlClick);
            SelectedIndexChanged += new EventHandler(PLEditingControl_SelectedIndexChanged);
            AfterFind += new EventHandler(PLEditingControl_AfterFind);
        }

        public object EditingControlFormattedValue
        {
            get { return SelectedValue; }
            // The value is converted to a string, so 42 becomes "42". A null value makes ToString
            // throw, and the catch then falls back to "". The catch also covers any exception
            // thrown by the SelectedValue setter.
            set
            {
                try
                {
                    SelectedValue = value.ToString();
                }
                catch
                {
                    SelectedValue = "";
                }
            }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        /// <summary>
        /// Copies the font and colours from the cell style so the editor looks like the cell it
        /// covers.
        /// </summary>
        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            this.Font = dataGridViewCellStyle.Font;
            this.ForeColor = dataGridViewCellStyle.ForeColor;
            BackColor = dataGridViewCellStyle.BackColor;
        }

        public int EditingControlRowIndex
        {
            get { return rowIndex; }
            set { rowIndex = value; }
        }

        public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
        {
            // Masking with Keys.KeyCode removes the modifiers, so Shift+Left still matches Left.
            // Navigation and delete keys always stay with the control. Any other key goes to the
            // control only when the grid does not want it, so Enter with dataGridViewWantsInputKey
            // true returns false and the grid handles it.
            switch (key & Keys.KeyCode)
            {
                case Keys.Back:
                case Keys.PageUp:
                case Keys.PageDown:
                case Keys.End:
                case Keys.Home:
                case Keys.Left:
                case Keys.Up:
                case Keys.Right:
                case Keys.Down:
                case Keys.Delete:
                    return true;
                default:
                    return !dataGridViewWantsInputKey;
            }
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
        }

        public bool RepositionEditingControlOnValueChange
        {
            get { return false; }
        }

        public DataGridView EditingControlDataGridView
        {
            get { return dataGridView; }
            set { dataGridView = value; }
        }

        public bool EditingControlValueChanged
        {
            get { return valueIsChanged; }
            set { valueIsChanged = value; }
        }

        public Cursor EditingPanelCursor
        {
            get { return Cursors.Default; }
        }

        /// <summary>
        /// Marks the cell dirty as soon as the find button is clicked, before any value is chosen.
        /// </summary>
        private void PLEditingControl_FindControlClick(object sender, EventArgs e)
        {
            EditingControlDataGridView.NotifyCurrentCellDirty(true);
        }

        private void PLEditingControl_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void PLEditingControl_AfterFind(object sender, EventArgs e)
        {
            AfterSelection();
        }

        /// <summary>
        /// The flag is set first, then the cell is marked dirty, then the value is written. If no
        /// grid is attached or there is no current cell, the exception is swallowed, but the flag
        /// has already been set to true.
        /// </summary>
        private void AfterSelection()
        {
            try
            {
                valueIsChanged = true;
                EditingControlDataGridView.NotifyCurrentCellDirty(true);
                EditingControlDataGridView.CurrentCell.Value = SelectedValue;
            }
            catch (Exception)
            {
            }
        }

        private void PLEditingControl_ControlVisibleChanged(object sender, EventArgs e)
        {
            AfterSelection();
        }
    }
}
