/*
 * A date picker that serves as the in-cell editor of a DataGridView. It shows its date to the grid
 * as "dd-MMM-yyyy" text and parses text handed back into a date. The grid supplies the owning
 * grid, row index and changed flag through the interface properties. Each value change raises the
 * changed flag and marks the grid's current cell dirty.
 */
using System;
using System.Windows.Forms;

namespace GarvaVan
{
    class PLCalendarEditingControl:DatePickerPL,IDataGridViewEditingControl
    {
        /// <summary>
        /// Set by the grid through EditingControlDataGridView; the value-change handler needs it to
        /// be set first.
        /// </summary>
        DataGridView dataGridView = null;
        int rowIndex = 0;
        bool valueIsChanged = false;
        public PLCalendarEditingControl() : base()
        {
            // From here on, every value change the base picker reports runs the handler below.
            this.OnValueChangedEvent += new EventHandler(PLCalendarEditingControl_OnValueChangedEvent);
        }
        #region IDataGridViewEditingControl Members

        public object EditingControlFormattedValue
        {
            get
            {
                // The day and year are numeric, and the month is an abbreviated name in the
                // current culture.
                return this.Value.ToString("dd-MMM-yyyy");
            }
            set
            {
                // Values that are not strings are ignored and leave Value unchanged. A string that
                // DateTime.Parse rejects falls back to the current date and time instead of
                // throwing.
                if (value is String)
                {
                    try
                    {
                        Value = DateTime.Parse((string)value);
                    }
                    catch
                    {
                        Value = DateTime.Now;
                    }
                }
            }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            this.Font = dataGridViewCellStyle.Font;
        }

        public int EditingControlRowIndex
        {
            get
            {
                return rowIndex;
            }
            set
            {
                rowIndex = value;
            }
        }

        public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
        {
            // Masking with Keys.KeyCode drops the Shift, Ctrl and Alt bits, so for example
            // Shift+Left still matches Left.
            switch (key & Keys.KeyCode)
            {
                case Keys.Return:
                case Keys.PageUp:
                case Keys.PageDown:
                case Keys.End:
                case Keys.Home:
                case Keys.Left:
                case Keys.Right:
                case Keys.Up:
                case Keys.Down:
                    // Enter, paging and arrow keys stay with the picker instead of moving the
                    // grid's current cell.
                    return true;
            }
            // Any other key goes to the picker only when the grid does not claim it.
            return !dataGridViewWantsInputKey;
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
          
        }

        public bool RepositionEditingControlOnValueChange
        {
            get
            {
                // A date change never asks the grid to move or resize the editor.
                return false;
            }
        }

        public DataGridView EditingControlDataGridView
        {
            get
            {
                return dataGridView;
            }
            set
            {
                dataGridView = value;
            }
        }

        public bool EditingControlValueChanged
        {
            get
            {
                return valueIsChanged;
            }
            set
            {
                valueIsChanged = value;
            }
        }
              
        public Cursor EditingPanelCursor
        {
            get { return this.Cursor; }
        }

        #endregion

        private void PLCalendarEditingControl_OnValueChangedEvent(object sender, EventArgs e)
        {
            // The flag reports an uncommitted edit. NotifyCurrentCellDirty makes the grid treat
            // the cell as changed so it will commit the value.
            valueIsChanged = true;
            this.EditingControlDataGridView.NotifyCurrentCellDirty(true);
        }
    }
}
