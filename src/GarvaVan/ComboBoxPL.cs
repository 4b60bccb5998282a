/*
 * A drop-down list bound to a DataTable that can carry a leading instruction row, used as a form
 * input that marks its MasterForm as changed. LoadData and the AddRow overloads build or extend
 * _baseDt, insert the instruction row at index 0 when InstructionText is not empty, and bind the
 * table as DataSource. GetSelectedRow, IsValidOutPut and ControlValue then read the selection
 * against that same row order. A mandatory combo left on index 0 counts as invalid and yields
 * empty text. F5 raises RefreshControl, and Enter moves focus on as Tab would.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DORLETIX;
namespace GarvaVan
{
	/// <summary>
	/// ComboBoxPL
	/// </summary>
	public class ComboBoxPL:ComboBox,IPLComProp,IPLCom
	{
		#region Other Members
		private System.ComponentModel.IContainer components = null;
		#endregion
		#region Adds Properties
		private DataTable _baseDt		= new DataTable();
		private string _InstructionText		= "Select Item";
		#endregion
		#region IPLComProp Properties 
		private bool	_isMandatory		= false;
		private bool	_smartTab 			= true;
		private bool	_savingRequired		= true;
		private bool	_clearingRequired	= true;
		private bool	_valueChanged		= false;
		private string	_errorMessage	= "Please Select Item";
		private string	_spParameter	= "";
		private string	_defaultValue	= "";
		private PLEnums.SPDataTypes _spParameterDataType = PLEnums.SPDataTypes.INTEGER ;
		private bool	_useGlobalFont			= true;
		private bool	_useGlobalForeColor		= true;
		private bool	_useGlobalSettings		= true;
		private string	_themes					= "Default";
		private string	_helpUrl				= "";
		private string	_tooltip				= "";
		#endregion

		#region Constructors
		public ComboBoxPL()
		{
			components = new System.ComponentModel.Container();
			// DropDownList lets the user pick only from the list, never type free text, so every
			// selection maps to a row of the bound table.
			this.DropDownStyle = ComboBoxStyle.DropDownList;
		}
		#endregion
		#region Public overrides
		protected override void OnCreateControl()
		{
			if (_useGlobalSettings)GlobalSettings();
			base.OnCreateControl ();
		}
		#endregion
		#region Public overrides
		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint (pe);
		}
		#endregion
		#region IDisposable Members
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
        #region Event Handlers
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F5)
            {
                // F5 raises RefreshControl so the owner can reload the list. Enter is turned into
                // a Tab keystroke, which moves focus to the next control. The base handler still
                // runs for both keys.
                if (RefreshControl != null) RefreshControl(this, e);
            }
            else if (e.KeyCode == Keys.Return) System.Windows.Forms.SendKeys.Send("{Tab}");
            base.OnKeyDown(e);
        }
		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			MasterForm frm = this.FindForm() as MasterForm;
			// This gate uses SavingRequired. While it is on, every selection change sets both
			// flags, including changes made in code such as ClearControl.
			if (frm != null && _savingRequired)
			{
				frm.ValueChangedStatus = true;
				ValueChanged = true;
			}
			base.OnSelectedIndexChanged (e);
		}

        [Category("DORLETIXAdds")]
        public event EventHandler RefreshControl;
		#endregion
		#region IPLComProp Properties
		[Category("DORLETIX"),Browsable (true),DefaultValue(false)]
		public bool IsMandatory
		{
			get {return _isMandatory;}
			set {_isMandatory = value;}
		}
		[Category("DORLETIX"),Browsable (false),DefaultValue(true)]
		public bool IsValidOutPut
		{
			get
			{
				// Index 0 is the instruction row that AddInstructionText inserts. Example:
				// IsMandatory true, InstructionText "Select Item" and SelectedIndex 0 give false.
				// With an empty InstructionText no row is treated as a placeholder, and the result
				// is true.
				if (_isMandatory && _InstructionText.Trim() != "" && this.SelectedIndex == 0 ) return false;
				else return true;
			}
		}
		[Category("DORLETIX"),Browsable (true),DefaultValue(true)]
		public bool SmartTab
		{
			get {			return _smartTab;}
			set {_smartTab = value;}
		}
		[Category("DORLETIX"),DefaultValue(true)]
		public bool SavingRequired
		{
			get {			return _savingRequired;}
			set {_savingRequired = value;}
		}
		[Category("DORLETIX"),DefaultValue(true)]
		public bool ClearingRequired
		{
			get {		return _clearingRequired;}
			set {_clearingRequired = value;}
		}
		[Category("DORLETIX"),Browsable(false),DefaultValue (false)]
		public bool ValueChanged
		{
			get {		return _valueChanged;}
			set {	_valueChanged = value;}
		}
		[Category("DORLETIX"),Browsable (true),DefaultValue("Please Select Item")]
		public string ErrorMessage
		{
			get {return _errorMessage;	}
			set {_errorMessage = value;	}
		}
		[Category("DORLETIX"),Browsable (false),DefaultValue(typeof(System.DateTime),"")]
		public string ControlValue
		{
			get
			{
				// Uses the same test as IsValidOutPut, so an unmade mandatory choice reads as
				// empty text rather than as the placeholder row's value.
				if (_isMandatory && _InstructionText.Trim() != "" && this.SelectedIndex == 0 ) return "";
				else return Utils.CnvToStr(this.SelectedValue);			
			}
			set
			{
				// On a bound list this selects the item whose ValueMember column matches the text.
				this.SelectedValue = value;

			}
		}

		[Category("DORLETIX"),Browsable (true),DefaultValue("")]
		public string SpParameter
		{
			get { return _spParameter			;}
			set	{_spParameter = value;	}
		}

		[Category("DORLETIX"),Browsable (true),DefaultValue(typeof(System.DateTime),@"DateTime.Now.ToString(""dd-MMM-yyyy"")")]
		public string DefaultValue
		{
			get { return _defaultValue	;}
			set	{_defaultValue	= value;	}
		}

		[Category("DORLETIX"),Browsable (true)]
		public System.Data.DataRow GetSelectedRow
		{
			get
			{
				// When _baseDt is the bound DataSource, row positions match list positions. With
				// no rows or no selection, the result is a detached new row that has the table's
				// columns and no values.
				if (_baseDt.Rows.Count >0 && this.SelectedIndex >= 0)
				{
					return _baseDt.Rows[this.SelectedIndex] ;
				}
				else return _baseDt.NewRow();
			}
		}
		[Category("DORLETIX"),Browsable (true),DefaultValue(true)]
		public bool UseGlobalFont
		{
			get {		return _useGlobalFont;}
			set {	_useGlobalFont = value;}
		}
		[Category("DORLETIX"),Browsable (true),DefaultValue(true)]
		public bool UseGlobalForeColor
		{
			get {		return _useGlobalForeColor;}
			set {			_useGlobalForeColor = value;}
		}
		[Category("DORLETIX"),Browsable (true),DefaultValue(true)]
		public bool UseGlobalSettings
		{
			get {		return _useGlobalSettings;}
			set {		_useGlobalSettings = value;}
		}
		[Category("DORLETIX"),Browsable (true),DefaultValue("Default")]
		public string Themes
		{
			get {		return _themes;}
			set {		_themes = value;}
		}
		[Category("DORLETIX"),Browsable (true),DefaultValue("")]
		public string HelpUrl
		{
			get {	return _helpUrl;}
			set {		_helpUrl = value;}
		}
		
		[Category("DORLETIX")]
		public string Tooltip
		{
			get { return _tooltip	;}
			set	{_tooltip		= value;}
		}
		#endregion

		#region DORLETIX Extended Properties
		[Category("DORLETIXAdds"),Browsable (true)]
		public string InstructionText
		{
			get {	return _InstructionText;}
			set {		
				// Stored trimmed. An empty value stops AddInstructionText from inserting the
				// instruction row on later loads.
				_InstructionText = value.Trim() ;}

		}
		#endregion
		#region Private Methods
		private string GetXml()
		{
			return "";
		}
		private void SetXml(string XmlData)
		{

		}
		private void AddInstructionText(string DisplayMember,string ValueMember)
		{
			if (_InstructionText != "")
			{
				// The row goes in at index 0 so it appears first and is the row ClearControl
				// selects. Its value column is left unset, and the display column is written only
				// if the table has it.
				DataRow dr = _baseDt.NewRow();
				if (_baseDt.Columns.Contains (DisplayMember)) dr[DisplayMember] = _InstructionText.Trim() ;
				_baseDt.Rows.InsertAt(dr,0);
			}
		}
		#endregion

		#region IPLComProp Methods
		public void LoadData(DataTable dt,string DisplayMember,string ValueMember)
		{
			// Trimmed because the names are used both as column names and as the control's member
			// names.
			DisplayMember = DisplayMember.Trim();
			ValueMember = ValueMember.Trim();
			if (dt.Rows.Count >0)
			{
				string XmlData;
				// A table can belong to only one DataSet, so a new one is made only for a table
				// that has none.
				if (dt.DataSet == null) 
				{
					DataSet ds = new DataSet();
					ds.Tables.Add(dt);  
				}
				XmlData = Utils.CnvDataTableToXml(dt,false);
				// _baseDt is replaced by the first table read back from the XML. The instruction
				// row is inserted before binding so it sits at index 0.
				_baseDt = Utils.CnvXMLToDataSet(XmlData).Tables[0];
				AddInstructionText(DisplayMember,ValueMember);
				// DataSource is set before DisplayMember and ValueMember, so the member names are
				// resolved against the new table.
				this.DataSource = _baseDt;

				this.DisplayMember = DisplayMember;
				this.ValueMember = ValueMember;
			}
			else if (this.DataSource != null)
			{
				// An empty source table clears the rows of the current bound table, including any
				// instruction row. The member names stay as they were.
				DataTable dt1 = (DataTable) this.DataSource;
				dt1.Rows.Clear();
			}

		}

		/// <summary>
		/// The parameters shadow the control's DisplayMember and ValueMember properties, so the
		/// code below reaches the properties through this.
		/// </summary>
		public void AddRow(String DisplayMember , object ValueMember) 
		{
			string valueText = ValueMember.ToString();

			if (this.DataSource != null) _baseDt =(DataTable) this.DataSource;
			// A source with fewer than two columns is replaced by a fresh two-column table.
			// Example: AddRow("Red", 1) on an empty combo builds the table, adds the instruction
			// row, then adds ("Red", "1"), leaving two items.
			if (_baseDt.Columns.Count < 2)
			{
				_baseDt = new DataTable();
				_baseDt.Columns.Add("DisplayMember");
				_baseDt.Columns.Add("ValueMember");
				this.DisplayMember = "DisplayMember";
				this.ValueMember = "ValueMember";
				AddInstructionText("DisplayMember","ValueMember");
			}

			DataRow dr;
			dr = _baseDt.NewRow();
			if(!string.IsNullOrEmpty(this.DisplayMember)) dr[this.DisplayMember] = DisplayMember; 
			if(!string.IsNullOrEmpty(this.ValueMember)) dr[this.ValueMember ] = valueText;
			_baseDt.Rows.Add(dr);
			// Reassigning DataSource rebinds the list, so a table built above is shown.
			this.DataSource = _baseDt;
		}
		public void AddRow(Object[] Values) 
		{
			if (this.DataSource != null) _baseDt =(DataTable) this.DataSource;
			if (_baseDt.Columns.Count < 2)
			{
				_baseDt = new DataTable();
				_baseDt.Columns.Add("DisplayMember");
				_baseDt.Columns.Add("ValueMember");
				this.DisplayMember = "DisplayMember";
				this.ValueMember = "ValueMember";
				AddInstructionText("DisplayMember","ValueMember");
			}
			// Values must follow the table's column order. For a table built just above, that
			// order is display text, then value.
			_baseDt.Rows.Add(Values);
			this.DataSource = _baseDt;
		}
		public void GlobalSettings()
		{
			if (_useGlobalFont ) this.Font = Utils.CommonFont;
			if (_useGlobalForeColor ) this.ForeColor = Utils.CommonForeColor;
		}
		public void ClearControl(Boolean ClearingRequired)
		{
			// Index 0 is the instruction row when one was inserted, otherwise the first real item.
			// The flag is cleared after the selection, because changing SelectedIndex runs
			// OnSelectedIndexChanged, which can set ValueChanged again. The form's
			// ValueChangedStatus stays set.
			if (ClearingRequired) if (this.DataSource != null && this.Items.Count > 0)this.SelectedIndex = 0 ;
			_valueChanged = false ;
		}
		public void ClearControl(Boolean ClearingRequired,string DefaultText)
		{
			if (ClearingRequired) 
			{
				// Selects the item whose value matches DefaultText instead of index 0.
				if (this.DataSource != null && this.Items.Count >0) 
					this.SelectedValue = DefaultText ;
			}
			_valueChanged = false ;
		}
		#endregion
	}
}
