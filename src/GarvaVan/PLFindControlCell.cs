/*
 * A DataGridView combo-box cell that stores a code string and paints its matching description;
 * editing goes to a PLEditingControl instead of a drop-down. The cell's DataSource setter stores a
 * copy of the lookup table that always begins with an all-empty row. When editing starts,
 * InitializeEditingControl copies the owning PLFindControlColumn's table, drops that leading row,
 * and loads the rest into the editor along with the column's settings. It also names a list
 * control after the row, and OnLeave removes controls with that same name from the form. Paint
 * turns the stored value into text by selecting the table row whose ValueMember equals it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Data;

using DORLETIX;


namespace GarvaVan
{
    public class PLFindControlCell : DataGridViewComboBoxCell
    {

        #region PLAB Control Properties

        /*==============================Defaults================================*/
        string DescriptionValue = string.Empty;
        string CodeValue = string.Empty;
        /// <summary>
        /// Filled from OwningColumn each time editing starts.
        /// </summary>
        PLFindControlColumn _colProperty = null;
        DataTable _dataSource = new DataTable();
        string _codeColumn = string.Empty;                 
        PLEnums.ColumnDisplayTypes _columnDisplayType = PLEnums.ColumnDisplayTypes.Description;
        /// <summary>
        /// Default only; InitializeEditingControl replaces it with the column's CodeTxtWidth.
        /// </summary>
        int _codeTxtWidth = 40;
        private DorleTixColumnCollections _columns;

        #endregion
        #region Properties

        public PLEnums.ColumnDisplayTypes ColumnDisplayType
        {
            get { return _columnDisplayType; }
            set { _columnDisplayType = value; }
        }        

        public DorleTixColumnCollections Columns
        {
            get { return this._columns; }
            set { _columns = value; }
        }        

        public override object DataSource
        {
            get
            {
                return base.DataSource;
            }

            set
            {
                // This is a reference comparison. Reassigning the same table instance does
                // nothing, while another instance with equal content is copied again.
                if (this.DataSource != value)
                {
                    bool blank = false;
                    // Copying leaves the caller's table unchanged. The value must be a non-null
                    // DataTable; anything else throws here.
                    DataTable dataSource = ((DataTable)value).Copy();

                    // Only the first row is examined, so the table needs at least one row or
                    // Rows[0] throws. The flag is set as soon as any column of that row converts
                    // to a non-empty string.
                    for (int i = 0; i < dataSource.Columns.Count; i++)
                    {
                        string val = Utils.CnvToStr(dataSource.Rows[0].ItemArray[i]);
                        if (val != string.Empty)
                        {
                            blank = true;
                            break;
                        }
                    }

                    // For example, if the first row is (A1, Apple), an empty row is inserted
                    // before it. A table whose first row is already all empty is stored unchanged.
                    // Either way, row 0 of the stored table is empty.
                    if (blank)
                    {
                        DataRow dr1 = dataSource.NewRow();
                        dataSource.Rows.InsertAt(dr1, 0);
                    }
                    base.DataSource = dataSource;
                }
            }
        }

        public override string DisplayMember
        {
            get
            {
                return base.DisplayMember;
            }
            set
            {
                base.DisplayMember = value;
            }
        }

        public override string ValueMember
        {
            get
            {
                return base.ValueMember;
            }
            set
            {
                base.ValueMember = value;
            }
        }

        public string CodeColumn
        {
            get { return _codeColumn; }
            set { _codeColumn = value; }

        }

        public override Type EditType
        {
            get
            {
                // The grid creates this editor type when the cell enters edit mode, not a
                // ComboBox.
                return typeof(PLEditingControl);                
            }
        }

        public override Type ValueType
        {
            get
            {
                return typeof(string);
            }
        }

        public int CodeTxtWidth
        {
            set { _codeTxtWidth = value; }
            get { return _codeTxtWidth; }
        }
        #endregion

        public PLFindControlCell()
            : base()
        {
            // Nothing hides the drop-down button, because editing goes to PLEditingControl.
            this.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
        }

        #region Protected Methods

        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, System.ComponentModel.TypeConverter valueTypeConverter, System.ComponentModel.TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {            
            try
            {
                // The base call is expected to fail on an editor that is not a ComboBox; the
                // set-up below continues without it.
                base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);                
            }
            catch (NullReferenceException)
            {
                // Under Mono the combo-box base fails on an editor that is not a ComboBox; the
                // set-up below does not depend on it.
            }
            try
            {
                // Both casts require a PLEditingControl editor and a PLFindControlColumn owner. If
                // either is wrong, the cast throws and the empty catch skips the whole set-up.
                PLEditingControl plEditingControl = (PLEditingControl)this.DataGridView.EditingControl;
                PLFindControlColumn colProperty = (PLFindControlColumn)this.OwningColumn;
                _colProperty = colProperty;
                _codeTxtWidth = colProperty.CodeTxtWidth;
                if (colProperty.Columns.Count > 0)
                {
                    // Columns are copied into the editor only when the column defines at least
                    // one.
                    plEditingControl.Columns = colProperty.Columns;
                }
                plEditingControl.CodeTxtWidth = _codeTxtWidth;
                // The name embeds the row index; for example, row 3 gives "lstg_3_grdMam". OnLeave
                // searches the form for this exact name.
                plEditingControl.ListViewName = "lstg_" + rowIndex.ToString() + "_grdMam";
                plEditingControl.ParentCell = this.DataGridView;
                string cellValue = Utils.CnvToStr(this.Value);
                if (colProperty.Columns != null)
                {
                    if(plEditingControl.Columns.Count==0)
                        plEditingControl.Columns = plEditingControl.Columns;
                    if (colProperty.DataSource != null)
                    {
                        // The column's DataSource getter returns the cell template's stored copy,
                        // whose row 0 is the inserted empty row. Removing it gives the editor only
                        // real entries. AcceptChanges then marks the remaining rows Unchanged.
                        DataTable dt = ((DataTable)colProperty.DataSource).Copy();
                        dt.Rows.RemoveAt(0);
                        dt.AcceptChanges();
                        // ValueMember here is this cell's own value, which the column's
                        // ValueMember setter keeps equal to the column's.
                        plEditingControl.LoadData(dt, colProperty.CodeColumn, colProperty.DescriptionColumn, ValueMember);
                        plEditingControl.AddColumns();
                    }
                }

                // Both null and an empty string clear the editor's selection to "".
                if (this.Value == null || cellValue == string.Empty)
                {
                    plEditingControl.SelectedValue = "";
                }
                else
                {
                    plEditingControl.SelectedValue = Utils.CnvToStr(this.Value);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Removes any control named for the row being left, searching the form's whole control
        /// tree. Any failure, such as the grid having no form or current cell, is swallowed so the
        /// leave still completes.
        /// </summary>
        protected override void OnLeave(int rowIndex, bool throughMouseClick)
        {            
            try
            {
                int r = this.DataGridView.CurrentCell.RowIndex;
                int c = this.DataGridView.CurrentCell.RowIndex;
                string controlName = "lstg_" + rowIndex.ToString() + "_grdMam";
                Control[] ctr = this.DataGridView.FindForm().Controls.Find(controlName, true);
                if (ctr.Length != 0)
                {
                    for (int i = 0; i < ctr.Length; i++)
                    {
                        this.DataGridView.FindForm().Controls.Remove(ctr[i]);
                    }
                }
            }
            catch
            {
            }
            // The grid takes focus back before the base leave handling runs.
            this.DataGridView.Focus();
            base.OnLeave(rowIndex, throughMouseClick);
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            string formattedVal = string.Empty;
            string val = string.Empty;
            try
            {
                // The new-row placeholder is skipped here and painted with empty text at the end.
                if (!this.DataGridView.Rows[rowIndex].IsNewRow)
                {
                    int col = this.ColumnIndex;

                    if (DataSource != null)
                    {
                        try
                        {
                            if (this.Value != null)
                            {
                                val = Utils.CnvToStr(this.Value);
                            }
                            else
                            {
                                // When Value is null, the value is read from the row's bound
                                // item, under the column's DataPropertyName, and written back to
                                // the cell. A column that the table lacks throws and is left out.
                                if (this.DataGridView.DataSource != null)
                                {
                                    val = Utils.CnvToStr(((DataRowView)this.DataGridView.Rows[rowIndex].DataBoundItem)[this.OwningColumn.DataPropertyName]);
                                    this.DataGridView.Rows[rowIndex].Cells[col].Value = val;
                                }
                            }
                        }
                        catch
                        {
                            // If the first attempt fails, the bound item is read again. If that
                            // also throws, the outer catch ends the lookup and the final paint
                            // shows empty text.
                            val = Utils.CnvToStr(((DataRowView)this.DataGridView.Rows[rowIndex].DataBoundItem)[this.OwningColumn.DataPropertyName]);
                            this.DataGridView.Rows[rowIndex].Cells[col].Value = val;
                        }

                        formattedVal = string.Empty;

                        // Single quotes are doubled so the value stays inside the filter literal.
                        // For example, ValueMember "Code" and value A'B give "Code = 'A''B'".
                        DataRow[] dr = ((DataTable)DataSource).Select(this.ValueMember + " = '" + val.Replace("'", "''") + "'");

                        if (dr.Length > 0)
                            formattedVal = Utils.CnvToStr(dr[0][DisplayMember]);

                        base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedVal, errorText, cellStyle, advancedBorderStyle, paintParts);
                    }
                }
            }
            catch (Exception)
            {
            }
            // This also paints for new rows, for cells without a DataSource, and after any
            // exception, using formattedVal, which is empty unless the lookup succeeded.
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedVal, errorText, cellStyle, advancedBorderStyle, paintParts);
        }
        #endregion
    }
}
