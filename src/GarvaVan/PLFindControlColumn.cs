/*
 * A DataGridView column for PLFindControlCell cells that holds three groups of settings. The
 * validation flags (IsMandatory, SavingRequired, ErrorMessage, TrimRequired) are exposed through
 * IGridViewCols. The lookup binding (DescriptionColumn, ValueMember, DataSource) lives on the cell
 * template. Setting one of these writes to the template, pushes the value into the column's cell
 * in every existing row, and invalidates the column so Paint recomputes descriptions. The editor
 * settings (CodeColumn, Columns, CodeTxtWidth) are read by PLFindControlCell when a cell starts
 * editing. Clone carries the custom settings across to the copy.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;

using DORLETIX;

namespace GarvaVan
{
    public class PLFindControlColumn : DataGridViewColumn ,DORLETIX.IGridViewCols
    {
        #region PLAB Control Properties

        private bool _isMandatory = false;
        [Category("DORLETIX")]
        [Browsable(true)]
        [DefaultValue(false)]
        public bool IsMandatory
        {
            set { _isMandatory = value; }
            get { return _isMandatory; }
        }

        /// <summary>
        /// IsValidOutPut always returns true and is hidden from the property grid.
        /// </summary>
        [Category("DORLETIX")]
        [Browsable(false)]
        [DefaultValue(true)]
        public bool IsValidOutPut
        {
            get { return true; }
        }

        private bool _savingRequired = true;
        [Category("DORLETIX")]
        [DefaultValue(true)]
        public bool SavingRequired
        {
            set { _savingRequired = value; }
            get { return _savingRequired; }
        }

        private string _errorMessage = "Please Enter A Value";
        [Category("DORLETIX")]
        [Browsable(true)]
        [DefaultValue("Please Enter A Value")]
        public string ErrorMessage
        {
            set { _errorMessage = value; }
            get { return _errorMessage; }
        }

        private string _cntrlValue = "";
        [Category("DORLETIX")]
        [Browsable(false)]
        [DefaultValue("")]
        public string ControlValue
        {
            // ControlValue reads and writes the template cell's Value, not the Value of any row's
            // cell. When TrimRequired is true, the getter trims, so " A1 " becomes "A1".
            set { CellTemplate.Value = value; }
            get
            {
                if (_trimRequired)
                    return Utils.CnvToStr(this.CellTemplate.Value).Trim();
                else
                    return Utils.CnvToStr(this.CellTemplate.Value);
            }
        }

        private bool _trimRequired = true;
        [Category("DORLETIXAdds")]
        [Browsable(false)]
        [DefaultValue("")]
        public bool TrimRequired
        {
            set { _trimRequired = value; }
            get { return _trimRequired; }
        }

        /*==============================Defaults================================*/

        private DataTable _dataSource = new DataTable();
        private string _codeColumn = string.Empty;
        private string _descriptionColumn = string.Empty;
        private string _valueMember = string.Empty;
        private PLEnums.ColumnDisplayTypes _columnDisplayType = PLEnums.ColumnDisplayTypes.Description ;
        private DorleTixColumnCollections _columns;

        #endregion
        [Category("DORLETIX")]
        [Browsable(true)]
        public string CodeColumn
        {
            get { return _codeColumn; }
            set { _codeColumn = value; }

        }

        [Category("DORLETIX")]
        [Browsable(true)]
        public string DescriptionColumn
        {            
            // The getter returns the template's DisplayMember. _descriptionColumn is only a copy
            // kept for Clone.
            get 
            {
                if (this.FindControlCellTemplate == null)
                {
                    throw new InvalidOperationException("Operation cannot be completed because this DataGridViewColumn does not have a CellTemplate.");
                }

                return this.FindControlCellTemplate.DisplayMember;
            }

            set
            {
                // The field is stored before the template check, so it changes even when the
                // setter then throws.
                _descriptionColumn = value;
                if (this.FindControlCellTemplate == null)
                {
                    throw new InvalidOperationException("Operation cannot be completed because this DataGridViewColumn does not have a CellTemplate.");
                }
                this.FindControlCellTemplate.DisplayMember = value;
                if (this.DataGridView != null)
                {
                    DataGridViewRowCollection rows = this.DataGridView.Rows;
                    int rowCount = rows.Count;
                    for (int rowIndex = 0; rowIndex < rowCount; rowIndex++)
                    {
                        // SharedRow reads each row without unsharing it, so the loop updates
                        // whatever cell instance that row currently holds.
                        DataGridViewRow row = rows.SharedRow(rowIndex);
                        PLFindControlCell FindControlCell = row.Cells[this.Index] as PLFindControlCell;
                        if (FindControlCell != null)
                        {
                            FindControlCell.DisplayMember = value;
                        }
                    }
                    // Repainting makes each cell redo its lookup with the new member.
                    this.DataGridView.InvalidateColumn(this.Index);
                }                
            }
        }

        [Category("DORLETIX")]
        [Browsable(true)]
        public string ValueMember
        {
            get 
            {
                if (this.FindControlCellTemplate == null)
                {
                    throw new InvalidOperationException("Operation cannot be completed because this DataGridViewColumn does not have a CellTemplate.");
                }

                return this.FindControlCellTemplate.ValueMember;
            }
            set
            {
                // Kept for Clone, while the getter reads the template.
                _valueMember = value;
                if (this.FindControlCellTemplate == null)
                {
                    throw new InvalidOperationException("Operation cannot be completed because this DataGridViewColumn does not have a CellTemplate.");
                }
                this.FindControlCellTemplate.ValueMember = value;
                if (this.DataGridView != null)
                {
                    DataGridViewRowCollection rows = this.DataGridView.Rows;
                    int rowCount = rows.Count;
                    for (int rowIndex = 0; rowIndex < rowCount; rowIndex++)
                    {
                        DataGridViewRow row = rows.SharedRow(rowIndex);
                        PLFindControlCell FindControlCell = row.Cells[this.Index] as PLFindControlCell;
                        if (FindControlCell != null)
                        {
                            FindControlCell.ValueMember = value;
                        }
                    }
                    this.DataGridView.InvalidateColumn(this.Index);
                }
            }
        }

        [Category("DORLETIX")]
        [Browsable(true)]
        public object DataSource
        {
            get 
            {
                if (this.FindControlCellTemplate == null)
                {
                    throw new InvalidOperationException("Operation cannot be completed because this DataGridViewColumn does not have a CellTemplate.");
                }

                return this.FindControlCellTemplate.DataSource;
            }
            // The cell's DataSource setter copies the table and guarantees an empty first row. As
            // a result, the template and each cell hold their own copy, and the getter returns the
            // template's copy, empty row included.
            set
            {

                if (this.FindControlCellTemplate == null)
                {
                    throw new InvalidOperationException("Operation cannot be completed because this DataGridViewColumn does not have a CellTemplate.");
                }
                this.FindControlCellTemplate.DataSource = value;
                if (this.DataGridView != null)
                {
                    DataGridViewRowCollection rows = this.DataGridView.Rows;
                    int rowCount = rows.Count;
                    for (int rowIndex = 0; rowIndex < rowCount; rowIndex++)
                    {
                        DataGridViewRow row = rows.SharedRow(rowIndex);
                        PLFindControlCell FindControlCell = row.Cells[this.Index] as PLFindControlCell;
                        if (FindControlCell != null)
                        {
                            // Each cell whose stored table is already this exact instance skips
                            // the copy; any other cell copies the table again.
                            FindControlCell.DataSource = value;
                        }
                    }
                    this.DataGridView.InvalidateColumn(this.Index);
                }
            }
        }

        [Category("DORLETIX")]
        [Browsable(true)]
        public PLEnums.ColumnDisplayTypes ColumnDisplayType
        {
            get { return _columnDisplayType; }
            set { _columnDisplayType = value; }
        }

        /// <summary>
        /// Content serialization makes the designer write out the collection's items.
        /// </summary>
        [Category("DORLETIX")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public DorleTixColumnCollections Columns
        {
            get { return this._columns; }
            set { _columns = value; }
        }

        /// <summary>
        /// Copied into the cell and then into the editor each time editing starts.
        /// </summary>
        private int _codeTxtWidth = 40;
        [Category("DORLETIXAdds")]
        [Browsable(true)]
        [DefaultValue("")]
        public int CodeTxtWidth
        {
            set { _codeTxtWidth = value; }
            get { return _codeTxtWidth; }
        }

        //********** CELL TEMPLATE ***********//

        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }

            set
            {
                // Ensure that the cell used for the template is a PLFindControlCell.
                PLFindControlCell FindControlCell = value as PLFindControlCell;
                // Null is accepted, but any cell that is not a PLFindControlCell is rejected with
                // InvalidCastException.
                if (value != null && FindControlCell == null)
                {
                    throw new InvalidCastException("Value provided for CellTemplate must be of type DataGridViewRadioButtonElements.DataGridViewFindControlCell or derive from it.");
                }
                base.CellTemplate = value;
            }
        }

        private PLFindControlCell FindControlCellTemplate
        {
            get
            {
                // Casting a null template yields null, which is what the template checks in the
                // properties above rely on.
                return (PLFindControlCell)this.CellTemplate;
            }
        }


        // Constructor
        public PLFindControlColumn()
            : base(new PLFindControlCell())
        {
            // Starting with an empty collection lets the cell read Columns.Count without a null
            // check, unless Columns is later set to null.
            _columns=new DorleTixColumnCollections(); 
        }

        /// <summary>
        /// Clone of Column properties
        /// </summary>
        public override object Clone()
        {
            try
            {
                // The custom settings below are copied explicitly onto the clone.
                PLFindControlColumn col = (PLFindControlColumn)base.Clone();
                col.CodeColumn = this._codeColumn;
                // These go through the property setters, so they write to the clone's own
                // template. A clone not yet added to a grid has no rows to update.
                col.DescriptionColumn = this._descriptionColumn;
                col.ValueMember = this._valueMember;
                // The clone receives the same collection reference.
                col.Columns = this._columns;
                col.ColumnDisplayType = this._columnDisplayType;
                col._codeTxtWidth = this._codeTxtWidth;
                col._isMandatory = this._isMandatory;
                col._savingRequired = this._savingRequired;
                col._errorMessage = this._errorMessage;
                col._trimRequired = this._trimRequired;
                return col;
            }
            catch
            {
                // If any step fails, a plain base clone without the custom settings is returned.
                return base.Clone();
            }
        }

       /// <summary>
       /// Copies the template's Items into the column's cell in every row. Any failure is
       /// swallowed, for example a template that is not a PLFindControlCell.
       /// </summary>
       public void NotifyItemsCollectionChanged()
        {
            PLFindControlCell currTemplate;
            Object[] itemsCopy;
            
            try
            {
                if (this.DataGridView != null)
                {
                    DataGridViewRowCollection rows = this.DataGridView.Rows;
                    int numRows = rows.Count;
                    currTemplate = this.CellTemplate as PLFindControlCell;
                    // A single snapshot is taken first, so every cell receives the same item list.
                    itemsCopy = new Object[currTemplate.Items.Count];
                    currTemplate.Items.CopyTo(itemsCopy, 0);
                    for (int currRow = 0; currRow < numRows; currRow++)
                    {
                        DataGridViewRow row = rows.SharedRow(currRow);
                        PLFindControlCell findControlCell = row.Cells[this.Index] as PLFindControlCell;
                        if (findControlCell != null)
                        {
                            findControlCell.Items.Clear();
                            findControlCell.Items.AddRange(itemsCopy);
                        }
                    }
                    this.DataGridView.InvalidateColumn(this.Index);
                }
            }
            catch
            {
            }
        }

        public override string ToString()
        {
            try
            {
                System.Text.StringBuilder ret = new System.Text.StringBuilder(64);
                // For example, a column named colItem at index 2 gives
                // "DataGridViewRadioButtonColumn { Name=colItem, Index=2 }", with the index
                // formatted in the current culture.
                ret.Append("DataGridViewRadioButtonColumn { Name=");
                ret.Append(this.Name);
                ret.Append(", Index=");
                ret.Append(this.Index.ToString(System.Globalization.CultureInfo.CurrentCulture));
                ret.Append(" }");
                return ret.ToString();
            }
            catch
            {
                return string.Empty;
            }

        }
    }
}
