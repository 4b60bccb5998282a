/*
 * A Windows Forms text box that shows a watermark while empty, filters keystrokes by DataType,
 * converts letter case and tints its background while focused. `_isEmpty` is the shared switch:
 * while it is true, `base.Text` holds the watermark, the overridden Text reads as "", and the
 * focus handlers swap the two. `_oldValue` is the baseline that OnLostFocus compares against. A
 * difference flags both this control and the hosting DORLETIX.MasterForm as changed. IsValidOutPut
 * and ControlValue read the same Text, so a shown watermark always counts as blank when validating
 * or exporting.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace GarvaVan
{
	//Textbox that accepts Dorletix adds
	public class TextBoxPL : TextBox, DORLETIX.IPLCom, DORLETIX.IPLComProp
	{
		#region Properties

		#endregion

        #region Properties Added to Control (DORLETIX Parts)
        /// <summary>
        /// Only IsValidOutPut reads this, and only while SavingRequired is also true.
        /// </summary>
        [Category("DORLETIX"), Browsable(true), DefaultValue(false)]
        public bool IsMandatory
        {
            get
            {
                return _isMandatory;
            }
            set
            {
                _isMandatory = value;
            }
        
        }
       
        /// <summary>
        /// Text is read through the override, so a watermark reads as "", and Trim makes
        /// whitespace-only input count as blank. Email and WebSite formats are checked only when
        /// the text is non-blank. For example, "abc" with DataType Email fails, while "" passes
        /// unless the box is mandatory.
        /// </summary>
        [Category("DORLETIX"), Browsable(false), DefaultValue(true)]
        public bool IsValidOutPut
        { 
         
            get
            {
                if (this.Text.Trim() == "" && _isMandatory && _savingRequired)
                    return false;
                else if (  this.Text.Trim() != "" && this.DataType == PLEnums.TextDataType.Email && !Emailvalid(this.Text))
                    return false;
                else if (this.Text.Trim() != "" && this.DataType == PLEnums.TextDataType.WebSite && !Webvalid(this.Text))
                    return false;
                else 
                return true;
            }
        }
            
        /// <summary>
        /// Read by OnKeyDown: in a single-line box, Return is turned into a Tab keystroke.
        /// </summary>
        [Category("DORLETIX"), Browsable(true), DefaultValue(true)]
        public bool SmartTab
        {
            get
            {
                return _smartTab;
            }
            set
            {
                _smartTab = value;
            }

        }
    
        /// <summary>
        /// Gates both the mandatory check in IsValidOutPut and the change tracking in OnLostFocus.
        /// </summary>
        [Category("DORLETIX"), DefaultValue(true)]
        public bool SavingRequired
        {
            get
            {
                return _savingRequired;
            }
            set
            {
                _savingRequired = value;
            }

        }
       
        /// <summary>
        /// Inside both ClearControl overloads, a parameter with this same name hides this property,
        /// so those methods act on their argument instead.
        /// </summary>
        [Category("DORLETIX"), DefaultValue(true)]
        public bool ClearingRequired
        {
            get
            {
                return _clearingRequired;
            }
            set
            {
                _clearingRequired = value;
            }

        }
        
        /// <summary>
        /// Set when this box or its MasterForm records a change, and reset to false by
        /// ClearControl.
        /// </summary>
        [Category("DORLETIX"), Browsable(false), DefaultValue(false)]
        public bool ValueChanged
        {
            get
            {
                return _valueChanged;
            }
            set
            {
                _valueChanged = value;
            }
        }
        
        [Category("DORLETIX"), Browsable(true), DefaultValue("Please Enter A Value")]
        public string ErrorMessage
        {
            get
            {
                return _errorMessage;
            }
            set
            {
                _errorMessage = value;
            }

        }
        
        /// <summary>
        /// The getter reads the watermark-aware Text, trims it when TrimRequired is set, and passes
        /// the result through FormatString.
        /// </summary>
        [Category("DORLETIX"), Browsable(false), DefaultValue("")]
        public string ControlValue
        {
            get {

                if (this._trimRequired)
                    return DORLETIX.CreateXml.FormatString(this.Text.Trim());
                else
                    return DORLETIX.CreateXml.FormatString(this.Text);
            }
            // Assigning through Text first applies the watermark logic. _oldValue is then
            // overwritten even for "", which the Text setter alone would leave untouched.
            set { this.Text = value;
            this._oldValue = value;
            }
        }

        [Category("DORLETIX"), Browsable(true), DefaultValue("")]
        public string SpParameter
        {
            get { return this._spParameter; }
            set { this._spParameter = value; }
        }
        
        [Category("DORLETIX"), Browsable(true), DefaultValue(@"Now.ToString(""dd-MMM-yyyy"")")]
        public string DefaultValue
        {
            get { return _defaultValue; }
            set { _defaultValue = value; }
        }
       
        [Category("DORLETIX"), Browsable(true), DefaultValue(true)]
        public bool UseGlobalFont
        {
            get { return _useGlobalFont; }
            set { _useGlobalFont = value; }
        }
        
        [Category("DORLETIX"), Browsable(true), DefaultValue(true)]
        public bool UseGlobalForeColor
        {
            get { return _useGlobalForeColor; }
            set { _useGlobalForeColor = value; }

        }
        
        /// <summary>
        /// Checked once in OnCreateControl, which calls GlobalSettings before the base handler
        /// runs.
        /// </summary>
        [Category("DORLETIX"), Browsable(true), DefaultValue(true)]
        public bool UseGlobalSettings
        {
            get { return _useGlobalSettings; }
            set { _useGlobalSettings = value; }

        }
        
        [Category("DORLETIX"), Browsable(true), DefaultValue("Default")]
        public string Themes
        {
            get { return _themes; }
            set { _themes = value; }

        }
        
        [Category("DORLETIX"), Browsable(true), DefaultValue("")]
        public string HelpUrl
        {
            get { return _helpUrl; }
            set { _helpUrl = value; }

        }

        [Category("DORLETIX")]
        public string Tooltip
        {
            get
            {
                return _tooltip;
            }

            set
            {
                _tooltip = value;
            }

        }

        /// <summary>
        /// Affects only the value returned by ControlValue; Text itself is never trimmed.
        /// </summary>
        [Category("DORLETIX"), DefaultValue(true)]
        public bool TrimRequired
        {
            get
            {
                return _trimRequired;
            }
            set
            {
                _trimRequired = value;
            } 
       
        }
        #endregion

        #region Standard Properties

		/// <summary>
		/// Sets the "F" format used on lost focus and decides whether '.' is accepted in
		/// OnKeyPress. With 2, a value that converts to 3.5 is shown as "3.50".
		/// </summary>
		[Category("DORLETIXAdds")]
		public int AfterDecimal
		{
			get
			{
			return _afterDecimal;
			}
			set
			{
				_afterDecimal = value ;
			}
		}

		[Category("DORLETIXAdds")]
		public int BeforeDecimal
		{
			get
			{
				return _beforeDecimal;
			}
			set
			{
			    _beforeDecimal = value ;
			}

		}

		/// <summary>
		/// Lowercase and UPPERCASE are applied per keystroke in OnKeyPress; Sentencecase is applied
		/// to the whole text in OnLeave.
		/// </summary>
		[Category("DORLETIXAdds")]
		public PLEnums.TextDataCase TextCase
		{
			get
			{
				return  _TextCase;
			}
			set
			{
				_TextCase = value;
			}

		}

		/// <summary>
		/// Drives key filtering, decimal formatting on lost focus, format validation and the
		/// SetDBDataType mapping.
		/// </summary>
		[Category("DORLETIXAdds")]
		public PLEnums.TextDataType DataType
		{
			get
			{
				return _dataType;
			}
			set
			{
				_dataType = value;
			}

		}
        /// <summary>
        /// Baseline for change detection in OnLostFocus. It is updated by non-empty Text
        /// assignments, the ControlValue setter and ClearControl.
        /// </summary>
        private string _oldValue = "";

        /// <summary>
        /// Returning "" while _isEmpty is set keeps the watermark text out of every caller that
        /// reads Text.
        /// </summary>
        [Category("DORLETIXAdds")]
        public override string Text
        {
            get
            {
                if (this._isEmpty)
                    return "";
                else
                    return base.Text;

            }
            set
            {
                // Assigning "" shows the watermark instead, unless the box has the focus and the
                // user is about to type. It leaves _oldValue unchanged, unlike a non-empty value.
                // _isEmpty is set after base.Text: Mono's setter compares the new text with this
                // getter and would skip an empty watermark.
                if (value == "" && this.Focused)
                    base.Text = "";
                else if (value == "")
                {
                    base.ForeColor = this._waterMarkColor;
                    base.Text = this._waterMark;
                    this._isEmpty = true;
                }
                else
                {
                    base.Text = value;
                    base.ForeColor = this._foreColor;
                    this._oldValue = value;
                    this._isEmpty = false;
                }
            }
        }


        private bool _trimRequired = true;
		private PLEnums.TextDataCase _TextCase = PLEnums.TextDataCase.None;
		private PLEnums.TextDataType _dataType = PLEnums.TextDataType.General;
        
        private System.ComponentModel.IContainer components = null;
        #endregion

        Color _focusedColor = Color.WhiteSmoke;
        /// <summary>
        /// Background saved on focus and put back on lost focus.
        /// </summary>
        Color _backColor = Color.White;

        /// <summary>
        /// Passes straight through to the base. If this is set while the box has focus, OnLostFocus
        /// replaces it with the color saved when focus arrived.
        /// </summary>
        [Category("DORLETIXAdds")]
        public override Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                base.BackColor = value;
            }
        }

        [Category("DORLETIXAdds")]
        public Color FocusedColor
        {
            get
            {
                return _focusedColor;
            }
            set
            {
                _focusedColor = value;
            }

        }

        private Color _waterMarkColor = Color.Silver;

        /// <summary>
        /// Recolors at once when the watermark is showing; otherwise it takes effect the next time
        /// the box is emptied.
        /// </summary>
        [Category("DORLETIXAdds")]
        public Color WatermarkColor
        {
            get
            {
                return _waterMarkColor;
            }
            set
            {
                _waterMarkColor = value;
                if (this._isEmpty )
                {
                    base.ForeColor = this._waterMarkColor;

                }
            }
        }

        private string _waterMark = "";
		
		/// <summary>
		/// While the watermark is showing, this writes base.Text directly, so _isEmpty and
		/// _oldValue stay as they are.
		/// </summary>
		[Category("DORLETIXAdds")]
		public string Watermark
		{
			// WATERMARK PROPERTY
			get
			{
				return _waterMark;
			}
			set
			{
				_waterMark = value;
                if (this._isEmpty )
				{
					base.Text = this._waterMark;
                    base.ForeColor = this._waterMarkColor;
				}
			}
		}
		
		/// <summary>
		/// Declared with new, not override: code holding a Control or TextBox reference sets
		/// base.ForeColor directly and bypasses this. The color is stored in _foreColor and reaches
		/// the base only while no watermark is shown, so the watermark color is kept.
		/// </summary>
		[Category("DORLETIXAdds")]
		public new Color ForeColor
		{
            get
            {
                return this._foreColor;
            }
            set
            {
                this._foreColor = value;

                if( !this._isEmpty)
                    base.ForeColor = value;
            }
		}

        #region Constructor
        /// <summary>
        /// _isEmpty starts true, so Text reads "" until something real is assigned.
        /// </summary>
        public TextBoxPL()
		{
            this.components = new System.ComponentModel.Container();
			this._isEmpty = true;
            this._foreColor = ForeColor;
		}
		#endregion
        #region Event handlers

        protected override void OnCreateControl()
        {
            if (_useGlobalSettings)
                GlobalSettings();
            base.OnCreateControl();
        }

        protected override void OnResize(System.EventArgs e)
        {
            base.OnResize(e);
        }

		/// <summary>
		/// The back color is saved before being replaced, so OnLostFocus can restore it exactly.
		/// </summary>
		protected override void OnGotFocus(System.EventArgs e)
		{
            _backColor = base.BackColor;
            base.BackColor = FocusedColor;

            // Removes the watermark and restores the user color, so typing starts in a blank box.
            if( _isEmpty )
			{
				this._isEmpty = false;
				base.ForeColor = this._foreColor;
				base.Text = "";
			}

			
            // Copies the form-wide changed flag into this box, so a change already recorded
            // elsewhere is not reported to the form again.
            if (!_valueChanged)
            {
                // The hosting form must be a DORLETIX.MasterForm. Any other form, or no form,
                // makes this cast throw.
                DORLETIX.MasterForm mf = (DORLETIX.MasterForm)this.FindForm();
                if (mf.ValueChangedStatus)
                    _valueChanged = true;
            }
           
            base.OnGotFocus (e);
		}

		/// <summary>
		/// Order matters. The change check uses the watermark-free Text. Double formatting then
		/// goes through the Text setter, which makes the formatted string the new _oldValue. The
		/// watermark comes back only after base.OnLostFocus.
		/// </summary>
		protected override void OnLostFocus(System.EventArgs e)
		{

                base.BackColor = this._backColor;
               
                
                // check old and new value for change ...
                if (_oldValue != this.Text && this._savingRequired)
                {
                    // A box that had no previous value keeps its normal color on first entry; only
                    // edits to an existing value get the edit color.
                    if (_oldValue != "")
                        ForeColor = DORLETIX.Utils.TextEditColor(); 
                    // The empty catch absorbs the failing cast or null reference when FindForm
                    // does not return a MasterForm, so leaving the box never throws here.
                    try
                    {
                        
                        // if value changed , set ValueChangedStatus of MasterForm to TRUE
                        if (_savingRequired && !_valueChanged)
                        {
                            (( DORLETIX.MasterForm)this.FindForm()).ValueChangedStatus = true;
                            _valueChanged = true;
                        }
                    }
                    catch
                    {

                    }
                } 
                
            // if control contains a "Double" value, then format it.
            if (this._dataType == PLEnums.TextDataType.Double && this.Text.Length > 0)
				this.Text = DORLETIX.Utils.CnvToDouble(this.Text).ToString("F" +  this._afterDecimal.ToString() );
	
			base.OnLostFocus (e);
            //FOR WATERMARK FEATURE ...
            //CHECK IF THE CONTROL LEAVING IS EMPTY CONTROL , THEN SET ISEMPTY TO TRUE AND SHOW WATERMARK TEXT IN WATERMARK COLOR.
            if (base.Text == "")
            {
                // Only a truly empty base.Text brings the watermark back; whitespace-only text
                // stays as typed.
                this._isEmpty = true;
                base.ForeColor = this._waterMarkColor;
                base.Text = this._waterMark;
             }
            else
                _isEmpty = false;

        }

        /// <summary>
        /// base.OnKeyDown runs in every case, after the Tab keystroke or the RefreshControl event.
        /// </summary>
        protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return && this._smartTab && !this.Multiline)
                System.Windows.Forms.SendKeys.Send("{Tab}");
            else if (e.KeyCode == System.Windows.Forms.Keys.F5)
            {
                EventHandler handler = this.RefreshControl;   // Copy to a temporary variable to be thread-safe.
                if (handler != null)
                    handler(this, e);
            }
            base.OnKeyDown(e);
        }

        [Category("DORLETIXAdds")]
        public event System.EventHandler RefreshControl;


        /// <summary>
        /// Sets Handled to reject keys that DataType does not allow. Backspace, and a second '.'
        /// when the text already holds one, return early. They then skip case conversion and
        /// base.OnKeyPress. For example, with "1.5" a further '.' is rejected, but the digits after
        /// it are not limited here; formatting on lost focus applies the decimal count.
        /// </summary>
        protected override void OnKeyPress(System.Windows.Forms.KeyPressEventArgs e)
        {
           
            if( this._dataType == PLEnums.TextDataType.Double )
            {
                if (this._afterDecimal == 0)
                {
                    if (e.KeyChar >= '0' && e.KeyChar <= '9' || e.KeyChar == (char)Keys.Back) {
                        e.Handled = false;
                    }
                    else
                    {
                        e.Handled = true;
                    }
                }
                else
                {
                    // Handled is not changed in this branch, so digits and a first '.' go through
                    // with its incoming value.
                    if (e.KeyChar >= '0' && e.KeyChar <= '9' || e.KeyChar == '.' || e.KeyChar == (char)Keys.Back)
                    {
                        if (e.KeyChar == (char)Keys.Back)
                            return;

                        string lstrCurText = Text;
                        if (lstrCurText.Contains("."))
                        {
                            if (e.KeyChar == '.')
                            {
                                e.Handled = true;
                                return;
                            }
                        }
                        else if (e.KeyChar == '.')
                        {
                            e.Handled = false;
                        }
                    }
                    else { e.Handled = true; }
                }
            }
            else if (this._dataType == PLEnums.TextDataType.DoubleMinus)
            {
                if (this._afterDecimal == 0)
                {
                    // The minus sign is accepted at any position.
                    if (e.KeyChar >= '0' && e.KeyChar <= '9' || e.KeyChar == '-' || e.KeyChar == (char)Keys.Back)
                    {
                        e.Handled = false;
                    }
                    else
                    {
                        e.Handled = true;
                    }
                }
                else
                {
                    if (e.KeyChar >= '0' && e.KeyChar <= '9' || e.KeyChar == '-' || e.KeyChar == '.' || e.KeyChar == (char)Keys.Back)
                    {
                        if (e.KeyChar == (char)Keys.Back)
                            return;

                        string lstrCurText = Text;
                        if (lstrCurText.Contains("."))
                        {
                            if (e.KeyChar == '.')
                            {
                                e.Handled = true;
                                return;
                            }
                        }
                        else if (e.KeyChar == '.')
                        {
                            e.Handled = false;
                        }
                    }
                    else { e.Handled = true; }
                }
            }
            else if (this._dataType == PLEnums.TextDataType.Integer)
            {
                  // Integer accepts only digits and Backspace, so a minus sign or decimal point
                  // cannot be typed.
                  if (e.KeyChar >= '0' && e.KeyChar <= '9' || e.KeyChar == (char)Keys.Back)
                    {
                        e.Handled = false;
                    }
                    else
                    {
                        e.Handled = true;
                    }
            }
            
			// Logic to covert Text as specified bye the programmer.
			if (this._TextCase == PLEnums.TextDataCase.Lowercase)
				e.KeyChar = e.KeyChar.ToString().ToLower().ToCharArray()[0];
			else if( this._TextCase == PLEnums.TextDataCase.UPPERCASE)
				e.KeyChar = e.KeyChar.ToString().ToUpper().ToCharArray()[0];

			base.OnKeyPress (e);
		}

		/// <summary>
		/// Assigning the converted text through the Text setter also records it as _oldValue when
		/// it is non-empty.
		/// </summary>
		protected override void OnLeave(System.EventArgs e)
		{
			if(this._TextCase == PLEnums.TextDataCase.Sentencecase)
				this.Text = DORLETIX.Utils.CnvToSentenceCase(this.Text);

			base.OnLeave(e);
		}
        #endregion //Event handlers ...

        #region Methods

        /// <summary>
        /// Double maps to DOUBLE and Integer to INTEGER; every other type, DoubleMinus included,
        /// maps to VARCHAR.
        /// </summary>
        private void SetDBDataType()
		{
			switch(this._dataType)
			{
				case PLEnums.TextDataType.Double:
					this._spParameterDataType = PLEnums.SPDataTypes.DOUBLE;
					break;
				case PLEnums.TextDataType.Integer:
					this._spParameterDataType = PLEnums.SPDataTypes.INTEGER;
					break;
				default:
					this._spParameterDataType = PLEnums.SPDataTypes.VARCHAR;
					break;
			}

		}

       
    

        public bool Emailvalid(string value)
        {
            System.Text.RegularExpressions.Regex Email = new System.Text.RegularExpressions.Regex(@"^\s*\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*\s*$");
            return Email.IsMatch(value);
        }

        public bool Webvalid(string value)
        {
            System.Text.RegularExpressions.Regex Web = new System.Text.RegularExpressions.Regex(@"^\s*(((http|ftp|https)://(w{3}\.))|(w{3}\.)|(http|ftp|https)://)(([\w\-_]+)\.)+?(\w){2,}$");
            return Web.IsMatch(value);
        } 
        private string _defaultError = string.Empty;

        
          
        /// <summary>
        /// ForeColor is set through the new property, so a showing watermark keeps its own color.
        /// </summary>
        public void GlobalSettings()
        {
        
                 if (this._useGlobalFont)
               this.Font  = DORLETIX.Utils.CommonFont;

            if (_useGlobalForeColor)
                ForeColor = DORLETIX.Utils.CommonForeColor;


        }


        /// <summary>
        /// Clearing is optional, but the stored text color always resets to black. Because Text
        /// reads "" under a watermark, _oldValue becomes "" then.
        /// </summary>
        public void ClearControl( bool ClearingRequired )
        {
            if (ClearingRequired)
                this.Clear();
            // Only the stored color changes here; it reaches the screen when OnGotFocus or a
            // non-empty Text assignment applies it.
            this._foreColor = Color.Black;

            //FOR WATERMARK FEATURE ...
            
                if (ClearingRequired && this._waterMark.Trim() != string.Empty)
                {
                    this._isEmpty = true;
                    base.ForeColor = this._waterMarkColor;
                    base.Text = this._waterMark;
                }

            // What the box now holds is what leaving it compares with.
            this._oldValue = this.Text;
            this._valueChanged = false;

        } 

        /// <summary>
        /// An empty DefaultText shows the watermark through the Text setter, as the Text override
        /// does for any "".
        /// </summary>
        public void ClearControl(bool ClearingRequired,string DefaultText)
        {

            if (ClearingRequired)
                this.Text = DefaultText;

            this._foreColor = System.Drawing.Color.Black;

            // When a watermark is set it replaces DefaultText on screen, and Text then reads as
            // "". A kept text stays.
            if (ClearingRequired && this._waterMark.Trim() != string.Empty)
            {
                this._isEmpty = true;
                base.ForeColor = this._waterMarkColor;
                base.Text = this._waterMark;
            }
            // What the box now holds is what leaving it compares with.
            this._oldValue = this.Text;
            this._valueChanged = false;
        }

		#endregion

        #region Member Variables required by DORLETIX , declared by programmer

        private string _cntrlValue = ""; // for non-TEXT controls , this variable is for housing control value
		private string _spParameter = "";
		/// <summary>
		/// Filled in by SetDBDataType from DataType.
		/// </summary>
		private PLEnums.SPDataTypes _spParameterDataType =  PLEnums.SPDataTypes.VARCHAR;
		private string _defaultValue= "";

		private bool _useGlobalFont = true;
		private bool _useGlobalForeColor = true;
		private bool _useGlobalSettings = true;

		private string _themes = "Default";
		
		private string _helpUrl = "";
        private string _tooltip = "";

        #endregion //Member Variables required by DORLETIX , declared by programmer

       
		#region Properties Related to dealing with DORLETIX


		#endregion //Properties related to dealing with DORLETIX.

		
		#region Property Variables
		
		/// <summary>
		/// Two decimals by default, so a Double box accepts '.' unless this is set to 0.
		/// </summary>
		private int _afterDecimal = 2;
		private int _beforeDecimal = 0;

        private Boolean _isMandatory = false;
        private Boolean _smartTab = true;
        private Boolean _savingRequired = true;
        private Boolean _clearingRequired = true;
        private Boolean _valueChanged = false;

        private string _errorMessage = "Please Enter A Value";

		private System.Drawing.Color _foreColor;
		
		
		/// <summary>
		/// True exactly while base.Text holds the watermark rather than user text.
		/// </summary>
		private bool _isEmpty;
        #endregion //Property Variables

    }
}
