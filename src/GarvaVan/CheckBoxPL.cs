/*
 * A check box that reports and accepts its state as configurable text, and tells its hosting
 * MasterForm when the user first changes it. ControlValue maps Checked to TrueValue or FalseValue
 * and back, comparing text trimmed and case-insensitively. OnCheckedChanged and OnGotFocus share
 * the ValueChanged flag with the form's ValueChangedStatus. ClearControl sets the box from a
 * default text and then clears that flag. The shared font and fore colour are applied when the
 * control is created, if UseGlobalSettings is on.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DORLETIX;
using PLEnums;
namespace GarvaVan
{
	/// <summary>
	/// CheckBoxPL
	/// </summary>
	public class CheckBoxPL:CheckBox,DORLETIX.IPLCom,DORLETIX.IPLComProp
	{
		private System.ComponentModel.IContainer components = null;
		#region Adds Properties
		/// <summary>
		/// Text reported for the checked and unchecked states. By default a checked box reports "0"
		/// and an unchecked one "1".
		/// </summary>
		private string	_trueValue		= "0";
		private string	_FalseValue		= "1";
		private string	_InstructionText= "Select Item";
		private DataTable _baseDt		= new DataTable();
		#endregion

		#region IPLComProp Properties 
		private bool	_isMandatory		= false;
		private bool	_isValidOutPut		= true;
		private bool	_smartTab 			= true;
		private bool	_savingRequired		= true;
		private bool	_clearingRequired	= true;
		private bool	_valueChanged		= false;
		private string	_errorMessage	= "";
		private string	_spParameter	= "";
		private string	_defaultValue	= "";
		private SPDataTypes _spParameterDataType = SPDataTypes.VARCHAR;
		private bool	_useGlobalFont			= true;
		private bool	_useGlobalForeColor		= true;
		private bool	_useGlobalSettings		= true;
		private string	_themes					= "Default";
		private string	_helpUrl				= "";
		private string	_tooltip				= "";
		#endregion

		#region Constructors
		public CheckBoxPL()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion
		#region Public overrides
		protected override void OnCreateControl()
		{
			// Runs before the base creation so the control is first shown with the shared font and
			// colour. UseGlobalFont and UseGlobalForeColor switch each part off separately.
			if (_useGlobalSettings)GlobalSettings();
			base.OnCreateControl ();
		}
		protected override void OnCheckedChanged(EventArgs e)
		{
			// Only the first change after a reset marks the form, because ValueChanged stays true
			// afterwards. The gate here is ClearingRequired, so a box with clearing off never
			// marks the form.
			if (!ValueChanged)
			{
				if ((MasterForm)this.FindForm() != null && ClearingRequired)
				{
					((MasterForm)this.FindForm()).ValueChangedStatus = true;
					ValueChanged = true;
				}
			}
			base.OnCheckedChanged (e);
		}
		protected override void OnGotFocus(EventArgs e)
		{
			// Pulls the form's flag back in. After the form resets its ValueChangedStatus, the
			// next change here marks the form again.
			ValueChanged = ((MasterForm)this.FindForm()).ValueChangedStatus ;
			base.OnGotFocus (e);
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
		#region IPLComProp Properties
		[Category("DORLETIX"),Browsable (false),DefaultValue(false)]
		public bool IsMandatory
		{
			get {return _isMandatory;}
			set {_isMandatory = value;}
		}
		[Category("DORLETIX"),Browsable (false),DefaultValue(true)]
		public bool IsValidOutPut
		{
			// There is no setter and the field is not written in this class, so a check box always
			// reports valid output.
			get {			return _isValidOutPut;}
		}
		[Category("DORLETIX"),DefaultValue(true)]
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
		[Category("DORLETIX"),Browsable(false),DefaultValue(false)]
		public bool ValueChanged
		{
			get {		return _valueChanged;}
			set {	_valueChanged = value;}
		}
		[Category("DORLETIX"),Browsable (false),DefaultValue("")]
		public string ErrorMessage
		{
			get {return _errorMessage;	}
			set {_errorMessage = value;	}
		}
		[Category("DORLETIX"),Browsable (false),DefaultValue("")]
		public string ControlValue
		{
		
			get
			{
				
				// Example: with TrueValue "Y" and FalseValue "N", a checked box returns "Y" and an
				// unchecked one "N".
				if (this.Checked) return  _trueValue;
					
				else return _FalseValue;
				
			}
			set
			{
				// Both sides are trimmed and upper-cased, so " y " checks a box whose TrueValue is
				// "Y". Text that matches neither value leaves Checked as it is. If both values are
				// equal, the checked state wins.
				if (value.Trim().ToUpper() == _trueValue.Trim().ToUpper())this.Checked = true;
				else if (value.Trim().ToUpper() == _FalseValue.Trim().ToUpper()) this.Checked = false;
				
			}
		}

		[Category("DORLETIX"),DefaultValue("")]
		public string SpParameter
		{
			get { return _spParameter			;}
			set	{_spParameter = value;	}
		}
		[Category("DORLETIX"),DefaultValue("")]
		public string DefaultValue
		{
			get { return _defaultValue	;}
			set	{_defaultValue	= value;	}
		}
		[Category("DORLETIX")]
		public string Tooltip
		{
			get { return _tooltip	;}
			set	{_tooltip		= value;}
		}
		[Category("DORLETIX"),DefaultValue(true)]
		public bool UseGlobalFont
		{
			get {		return _useGlobalFont;}
			set {	_useGlobalFont = value;}
		}
		[Category("DORLETIX"),DefaultValue(true)]
		public bool UseGlobalForeColor
		{
			get {		return _useGlobalForeColor;}
			set {			_useGlobalForeColor = value;}
		}
		[Category("DORLETIX"),DefaultValue(true)]
		public bool UseGlobalSettings
		{
			get {		return _useGlobalSettings;}
			set {		_useGlobalSettings = value;}
		}
		[Category("DORLETIX"),DefaultValue("Default")]
		public string Themes
		{
			get {		return _themes;}
			set {		_themes = value;}
		}
		[Category("DORLETIX"),DefaultValue("")]
		public string HelpUrl
		{
			get {	return _helpUrl;}
			set {		_helpUrl = value;}
		}
		#endregion

		#region DORLETIX Extended Properties
		[Category("DORLETIXAdds"),DefaultValue("")]
		public string TrueValue
		{
			get {	return _trueValue;}
			set {		_trueValue = value;}
		}
		[Category("DORLETIXAdds"),DefaultValue("")]
		public string FalseValue
		{
			get {	return _FalseValue;}
			set {		_FalseValue = value;}
		}
		#endregion
		private void AddInstructionText(string DisplayMember,string ValueMember)
		{
			if (_InstructionText != "")
			{
				DataRow dr = _baseDt.NewRow();
				dr[DisplayMember] = _InstructionText;
				dr[ValueMember] = int.MinValue.ToString();
				_baseDt.Rows.InsertAt(dr,0);
			}
		}
		#region IPLComProp Methods
		public void GlobalSettings()
		{
			if (_useGlobalFont ) this.Font = Utils.CommonFont;
			if (_useGlobalForeColor ) this.ForeColor = Utils.CommonForeColor;
		}
		public void ClearControl(Boolean ClearingRequired)
		{
			if (ClearingRequired) 
			{
				// Any default text other than TrueValue unchecks the box.
				if (_defaultValue.Trim().ToUpper() == _trueValue.Trim().ToUpper()) this.Checked = true ;
				else this.Checked = false;
			}
			// Cleared after Checked is set, because changing Checked runs OnCheckedChanged, which
			// can set ValueChanged again. The form's ValueChangedStatus is left as it is.
			_valueChanged = false ;
		}
		/// <summary>
		/// Same as the overload above, but compares the given text instead of DefaultValue.
		/// </summary>
		public void ClearControl(Boolean ClearingRequired,string DefaultText)
		{
			if (ClearingRequired) 
			{
				if (DefaultText.Trim().ToUpper() == _trueValue.Trim().ToUpper()) this.Checked = true ;
				else this.Checked = false;
			}
			_valueChanged = false ;
		}
		#endregion
	}
}
