/*
 * A grid column whose cells hold dates as text in dd-MMM-yyyy format and edit them with
 * PLCalendarEditingControl. PLCalendarColumn rejects templates of other cell types and carries the
 * IGridViewCols validation settings. PLCalendarCell fills the editor from the cell's current value
 * and uses the current time when the cell is empty.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using DORLETIX;
namespace GarvaVan
{
	#region PLCalendarColumn
	public class PLCalendarColumn : DataGridViewColumn,DORLETIX.IGridViewCols
	{
		private bool	_isMandatory		= false;
		private bool	_savingRequired		= true;
		private string	_errorMessage	= "Please Enter A Value";
		private string	_cntrlValue	= "";
		private bool	_trimRequired	= true;
		/// <summary>
		/// Passes a PLCalendarCell to the base constructor as the cell template, so new rows get
		/// calendar cells.
		/// </summary>
		public PLCalendarColumn(): base (new PLCalendarCell()){}

		public override DataGridViewCell CellTemplate
		{
			get
			{
				return base.CellTemplate;
			}
			set
			{
				// Ensure that the cell used for the template is a CalendarCell.
				if (value != null && !value.GetType().IsAssignableFrom(typeof(PLCalendarCell)))
				{
					throw new System.InvalidCastException("Must be a CalendarCell");
				}
				base.CellTemplate = value;
			}
		}
		#region DORLETIX Properties
		[Category("DORLETIX"),Browsable(true),DefaultValue(false)]
		public bool IsMandatory
		{
			get {			return _isMandatory;}
			set {_isMandatory = value;}
		}
		[Category("DORLETIX"),Browsable(false),DefaultValue(true)]
		public bool IsValidOutPut
		{
			get {			return true;}
		}
		[Category("DORLETIX"),DefaultValue(true)]
		public bool SavingRequired
		{
			get {			return _savingRequired;}
			set {_savingRequired = value;}
		}
		
		[Category("DORLETIX"),Browsable(true),DefaultValue("Please Enter A Value")]
		public string ErrorMessage
		{
			get {			return _errorMessage;}
			set {_errorMessage = value;}
		}
		[Category("DORLETIX"),Browsable(false),DefaultValue("")]
		public string ControlValue
		{
			// Reads and writes the template cell's value, not the value of any row. With
			// TrimRequired on, surrounding spaces are removed from the text.
			get { if (_trimRequired) return Utils.CnvToStr(this.CellTemplate.Value).Trim() ; 
				  else return Utils.CnvToStr(this.CellTemplate.Value) ; }
			set	{this.CellTemplate.Value = value;	}
		}

		[Category("DORLETIXAdds"),Browsable(false),DefaultValue("")]
		public bool TrimRequired
		{
			get { return _trimRequired;	}
			set	{_trimRequired = value;	}
		}
	
		#endregion

	}
	#endregion
	#region PLCalendarCell
	public class PLCalendarCell : DataGridViewTextBoxCell
	{
		public PLCalendarCell() : base() 
		{
			// Shows the value as a two-digit day, an abbreviated month name and a four-digit year.
			this.Style.Format = "dd-MMM-yyyy";
		}

		public override void InitializeEditingControl(int rowIndex,object initialFormattedValue,DataGridViewCellStyle dataGridViewCellStyle)
		{
			// Set the value of the editing control to the current cell value.
			base.InitializeEditingControl(rowIndex, initialFormattedValue,dataGridViewCellStyle);
			// Under Mono the text-box base puts a text box of its own in the grid in place of the
			// date editor, so a date editor goes back in.
			if (!(this.DataGridView.EditingControl is PLCalendarEditingControl))
				typeof(DataGridView).GetProperty("EditingControlInternal", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(this.DataGridView, new PLCalendarEditingControl(), null);
			// The editor is the grid's current editing control, so its value is set only after the
			// base call has prepared it.
			PLCalendarEditingControl ctl = this.DataGridView.EditingControl as PLCalendarEditingControl;
			string CtlVal = DORLETIX.Utils.CnvToStr(this.Value);
			// A null or empty cell opens the editor at the current date and time. Any other value
			// is converted with Utils.CnvToDate.
			if (this.Value ==null || CtlVal == string.Empty )
			{
				ctl.Value = System.DateTime.Now;
			}
			else
			{
				ctl.Value = DORLETIX.Utils.CnvToDate(this.Value);
			}
		}

		public override Type EditType
		{
			// The grid creates an editor of this type when a cell of this column enters edit mode.
			get { return typeof(PLCalendarEditingControl); }
		}

		public override Type ValueType
		{
			// The cell's value type is string, so the grid keeps the entered date in the cell as
			// text.
			get { return typeof(string); }
		}
	}
	#endregion
}
