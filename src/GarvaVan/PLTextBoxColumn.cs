/*
 * A text-box column that exposes validation flags through IGridViewCols and holds the input rules
 * (DataType, TextCase, BeforeDecimal, AfterDecimal). Its cells, created from a PLTextBoxColumnCell
 * template, read these rules from the current cell's column on each key press and on leaving the
 * editor. Clone copies every custom setting to the new column.
 */
using System.Windows.Forms;
using System.ComponentModel;

using DORLETIX;

namespace GarvaVan
{
   public class PLTextBoxColumn : DataGridViewTextBoxColumn , IGridViewCols
    {
        private bool _isMandatory = false;
        [Category("DORLETIX")]
        [Browsable(true)]
        [DefaultValue(false)]
        public bool IsMandatory
        {
            set { _isMandatory = value; }
            get { return _isMandatory; }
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

        private bool _trimRequired = true;
        [Category("DORLETIXAdds")]
        [Browsable(true)]
        [DefaultValue("")]
        public bool TrimRequired
        {
            set { _trimRequired = value; }
            get { return _trimRequired; }
        }

        /// <summary>
        /// Default 0 is the value that takes effect, because the cell overwrites its own default of
        /// 2 from here. For Double input, 0 blocks the decimal point while typing, skips the
        /// fraction-length check on leave, and formats with "F0".
        /// </summary>
        private int _afterDecimal = 0;

        [Category("DORLETIXAdds")]
        public int AfterDecimal
        {
            set { _afterDecimal = value; }
            get { return _afterDecimal; }
        }

        /// <summary>
        /// 0 means no limit on characters before the decimal point, since the cell checks this only
        /// when it is non-zero.
        /// </summary>
        private int _beforeDecimal = 0;

        [Category("DORLETIXAdds")]
        public int BeforeDecimal
        {
            set { _beforeDecimal = value; }
            get { return _beforeDecimal; }
        }

        private PLEnums.TextDataCase _TextCase = PLEnums.TextDataCase.None;
        [Category("DORLETIXAdds")]
        public PLEnums.TextDataCase TextCase
        {
            set { _TextCase = value; }
            get { return _TextCase; }
        }

        
        /// <summary>
        /// General applies no key filtering and no numeric check on leave, so only TextCase has any
        /// effect.
        /// </summary>
        private PLEnums.TextDataType _dataType = PLEnums.TextDataType.General;
        [Category("DORLETIXAdds")]
        public PLEnums.TextDataType DataType
        {
            set { _dataType = value; }
            get { return _dataType; }
        }
        public PLTextBoxColumn()
        {
            // Every new row's cell is cloned from this template, so the row's cells carry the
            // editing hooks.
            this.CellTemplate = new PLTextBoxColumnCell();
        }
        public override object Clone()
        {
            try
            {
                // Each custom setting is copied through its property onto the base clone.
                PLTextBoxColumn bCol = (PLTextBoxColumn)base.Clone();
                bCol.IsMandatory = _isMandatory;
                bCol.SavingRequired = _savingRequired;
                bCol.ErrorMessage = _errorMessage;
                bCol.TrimRequired = _trimRequired;
                bCol.AfterDecimal = _afterDecimal;
                bCol.BeforeDecimal = _beforeDecimal;
                bCol.TextCase = _TextCase;
                bCol.DataType = _dataType;
                return bCol;
            }
            catch
            {
                // If any step fails, a plain base clone without the custom settings is returned.
                return base.Clone();
            }
        }
    }
}
