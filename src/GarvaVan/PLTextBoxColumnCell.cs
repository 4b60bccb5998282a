/*
 * A text cell that attaches handlers to the grid's text-box editor each time editing starts. While
 * typing, KeyPress filters characters by the column's DataType and changes their case. When the
 * editor loses focus, Leave checks and reformats the edited text, then removes all three handlers.
 * The rules are re-read from the current cell's PLTextBoxColumn in each handler, so the cell's own
 * fields only cache them.
 */
using System;
using System.Windows.Forms;

using DORLETIX;

namespace GarvaVan
{
   public class PLTextBoxColumnCell : DataGridViewTextBoxCell
    {
        private bool _isMandatory = false;
        private bool _savingRequired = true;
        private string _errorMessage = "Please Enter A Value";
        /// <summary>
        /// Holds the grid's editing control between the set-up at edit start and the Leave handler.
        /// </summary>
        private DataGridViewTextBoxEditingControl editCntrl = null;
        private bool _trimRequired = true;
        /// <summary>
        /// The defaults 2 and 4 are replaced by the column's values when a handler runs.
        /// </summary>
        private int _afterDecimal = 2;
        private int _beforeDecimal = 4;
        private PLEnums.TextDataCase _TextCase = PLEnums.TextDataCase.None;
        private PLEnums.TextDataType _dataType = PLEnums.TextDataType.General;        

        public PLTextBoxColumnCell()
        {
        }

        public override Type ValueType
        {
            get
            {
                return typeof(string);
            }
        }
        public override Type EditType
        {
            get
            {
                // The base editor type is required by the cast to
                // DataGridViewTextBoxEditingControl below.
                return base.EditType;
            }
        }
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            editCntrl = (DataGridViewTextBoxEditingControl)DataGridView.EditingControl;
            // Subscribed at every edit start; editCntrl_Leave removes all three handlers.
            editCntrl.KeyDown += new KeyEventHandler(editCntrl_KeyDown);
            editCntrl.KeyPress += new KeyPressEventHandler(editCntrl_KeyPress);            
            editCntrl.Leave += new EventHandler(editCntrl_Leave);
        }
        
        private void editCntrl_Leave(object sender, EventArgs e)
        {         
            PLTextBoxColumn col;
            try
            {
                // If there is no current cell or its column is not a PLTextBoxColumn, a default
                // column supplies DataType General and TextCase None. With those, no branch below
                // applies, so only the handlers are removed.
                col = (PLTextBoxColumn)DataGridView.Columns[DataGridView.CurrentCell.ColumnIndex];
            }
            catch
            {
                col = new PLTextBoxColumn();
            }
            _dataType = col.DataType;
            _afterDecimal = col.AfterDecimal;
            _TextCase = col.TextCase;
            _beforeDecimal = col.BeforeDecimal;
            DataGridViewCell cell = null;
            try
            {
                if (DataGridView.CurrentCell != null)
                    cell = DataGridView.CurrentCell;
            }
            catch
            {
                return;
            }
            // The checks run in order, and the first that fails shows a warning and leaves the
            // text unchanged. Example with BeforeDecimal 4 and AfterDecimal 2: "1.2.3" has two
            // points; "12345.6" has 5 characters before the point; "12.345" has 3 after it. A sign
            // counts toward the characters before the point.
            if (_dataType == PLEnums.TextDataType.Double)
            {
                string str = Utils.CnvToStr(cell.EditedFormattedValue);
                if (str.Split('.').Length > 2)
                {
                    // Re-selects the current cell and focuses the grid before the warning appears.
                    setCellFocus();
                    MessageBoxPL.Show("Invalid Value.", "Alert", MessageBoxPL.PLMessageBoxButtons.OK, MessageBoxPL.PLMessageBoxIcon.Warning);
                }
                else if (_beforeDecimal != 0 && str.Split('.')[0].Length > _beforeDecimal)
                {
                    string msg = "Only " + _beforeDecimal.ToString() + " Characters Are Allowed Before Decimal.";
                    setCellFocus();
                    MessageBoxPL.Show(msg, "Alert", MessageBoxPL.PLMessageBoxButtons.OK, MessageBoxPL.PLMessageBoxIcon.Warning);
                }
                else if (_afterDecimal != 0 && str.Contains(".") && str.Split('.')[1].Length > _afterDecimal)
                {
                    string msg = "Only " + _afterDecimal.ToString() + " Characters Are Allowed After Decimal.";
                    setCellFocus();
                    MessageBoxPL.Show(msg, "Alert", MessageBoxPL.PLMessageBoxButtons.OK, MessageBoxPL.PLMessageBoxIcon.Warning);
                }
                else
                {
                    double val = Utils.CnvToDouble(str);
                    // AfterDecimal 2 gives the format string "F2".
                    string dec = "F" + Utils.CnvToStr(this._afterDecimal);
                    // A result of 0 leaves the cell empty instead of showing a zero.
                    if (val == 0)
                        cell.Value = "";
                    else
                        cell.Value = Utils.CnvToStr(val, dec);
                }
            }
            else if (_TextCase == PLEnums.TextDataCase.Sentencecase)
            {
                // This is reached only for columns that are not Double, so a Double column never
                // gets case conversion on leave. Splitting on single spaces leaves empty pieces,
                // which are skipped, so "hELLO   wORLD" becomes "Hello World".
                if (Utils.CnvToStr(cell.EditedFormattedValue).Trim() != "")
                {
                    String[] Values = Utils.CnvToStr(cell.EditedFormattedValue).Trim().Split(' ');
                    string Value = "";
                    for (int j = 0; j < Values.Length; j++)
                    {
                        string val = Values[j].Trim();
                        if (val.Length > 0)
                        {
                            Value = Value + val.Substring(0, 1).ToUpper().Trim();

                            if (val.Length > 1)
                                Value = Value + val.Substring(1, val.Length - 1).ToLower().Trim();
                            Value = Value + " ";
                        }
                    }
                    // Trimming drops the space appended after the last word.
                    cell.Value = Value.Trim();
                }
            }
            else if (_TextCase == PLEnums.TextDataCase.Lowercase)
                cell.Value = Utils.CnvToStr(cell.EditedFormattedValue).ToLower();
            else if (_TextCase == PLEnums.TextDataCase.UPPERCASE)
                cell.Value = Utils.CnvToStr(cell.EditedFormattedValue).ToUpper();
            // Removal works with new delegate instances because delegates with the same target and
            // method compare equal.
            editCntrl.KeyDown -= new KeyEventHandler(editCntrl_KeyDown);
            editCntrl.KeyPress -= new KeyPressEventHandler(editCntrl_KeyPress);            
            editCntrl.Leave -= new EventHandler(editCntrl_Leave);
        }


        private void editCntrl_KeyPress(object sender, KeyPressEventArgs e)
        {
            PLTextBoxColumn col = (PLTextBoxColumn)DataGridView.Columns[DataGridView.CurrentCell.ColumnIndex];
            _dataType = col.DataType;
            _afterDecimal = col.AfterDecimal;
            _TextCase = col.TextCase;

            if (_dataType == PLEnums.TextDataType.Double)
            {
                // With AfterDecimal 0, only digits and Backspace pass, so no decimal point can be
                // typed.
                if (_afterDecimal == 0)
                {
                    // Backspace always passes so digits can be deleted. Handled = true swallows the
                    // key.
                    if ((e.KeyChar >= '0' && e.KeyChar <= '9') || (e.KeyChar == (char)Keys.Back))
                        e.Handled = false;
                    else
                        e.Handled = true;
                }
                else
                {
                    if ((e.KeyChar >= '0' && e.KeyChar <= '9') || (e.KeyChar == '.') || (e.KeyChar == (char)Keys.Back))
                    {
                        // Backspace leaves Handled false and skips the point check below.
                        if (e.KeyChar == (char)Keys.Back)
                            return;

                        // The text typed so far decides whether to accept a point, so a second '.'
                        // is swallowed.
                        string str = Utils.CnvToStr(EditedFormattedValue);
                        if (str.Contains("."))
                        {
                            if (e.KeyChar == '.')
                            {
                                e.Handled = true;
                                return;
                            }
                        }
                        else
                        {
                            if (e.KeyChar == '.')
                                e.Handled = false;
                        }
                    }
                    else
                        e.Handled = true;
                }
            }
            else if (_dataType == PLEnums.TextDataType.DoubleMinus)
            {
                if (_afterDecimal == 0)
                {
                    // DoubleMinus follows the same rules as Double but also accepts '-'.
                    if ((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == '-' || e.KeyChar == (char)Keys.Back)
                        e.Handled = false;
                    else
                        e.Handled = true;
                }
                else
                {
                    if ((e.KeyChar >= '0' && e.KeyChar <= '9') || (e.KeyChar == '-') || (e.KeyChar == '.') || (e.KeyChar == (char)Keys.Back))
                    {
                        if (e.KeyChar == (char)Keys.Back)
                            return;
                        string str = Utils.CnvToStr(EditedFormattedValue);
                        if (str.Contains("."))
                        {
                            if (e.KeyChar == '.')
                            {
                                e.Handled = true;
                                return;
                            }
                        }
                        else
                        {
                            if (e.KeyChar == '.')
                                e.Handled = false;
                        }
                    }

                    else
                        e.Handled = true;
                }
            }
            else if (_dataType == PLEnums.TextDataType.Integer)
            {
                // Integer accepts digits and Backspace only, so '-' and '.' are swallowed.
                if ((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == (char)Keys.Back)
                    e.Handled = false;
                else
                    e.Handled = true;
            }

            // Case conversion applies to any DataType; for example, UPPERCASE turns a typed 'a'
            // into 'A'.
            if (_TextCase == PLEnums.TextDataCase.Lowercase)
                e.KeyChar = e.KeyChar.ToString().ToLower().ToCharArray()[0];
            else if (_TextCase == PLEnums.TextDataCase.UPPERCASE)
                e.KeyChar = e.KeyChar.ToString().ToUpper().ToCharArray()[0];
        }
        /// <summary>
        /// Empty, but still subscribed at edit start and removed in Leave.
        /// </summary>
        private void editCntrl_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void setCellFocus()
        {
            DataGridView.ClearSelection();
            int rIndex = DataGridView.CurrentCell.RowIndex;
            int cIndex = DataGridView.CurrentCell.ColumnIndex;
            // Assigning the current cell to itself, selecting it and focusing the grid keep the
            // user on the cell whose value was rejected.
            DataGridView.CurrentCell = DataGridView.Rows[rIndex].Cells[cIndex];
            DataGridView.CurrentCell.Selected = true;
            DataGridView.Focus();
        }
    }
}
