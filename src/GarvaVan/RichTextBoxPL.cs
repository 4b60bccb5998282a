/*
 * Extends a rich text box with the change tracking shared through the form. Gaining focus
 * remembers the current background and text and switches to FocusedColor. Losing focus restores
 * the background, and if the text differs from the remembered value and saving is required, it
 * marks the box and its MasterForm as changed and recolours the text when the earlier value was
 * not empty. ControlValue and ClearControl set the remembered value directly. F5 raises
 * RefreshControl, and the global font and colour are applied both at construction and when the
 * handle is created.
 */
using System;
using System.ComponentModel;
using DORLETIX;
using System.Drawing;
using System.Windows.Forms;

namespace GarvaVan
{    
    public class RichTextBoxPL : System.Windows.Forms.RichTextBox, IPLCom, IPLComProp
    {
        [Category("DORLETIXAdds")]
        public event System.EventHandler RefreshControl;

        private System.ComponentModel.IContainer components = null;
        private System.Drawing.Color _backgroundGradientColor = System.Drawing.Color.Transparent;
        private System.Drawing.Color _mandatoryColor = System.Drawing.Color.Red;
        private System.Drawing.Color _borderColor = System.Drawing.Color.FromArgb(101, 147, 207);


        /// <summary>
        /// The text that OnLostFocus compares with. Once the box is marked changed, focus no longer
        /// updates it, so later edits are compared with the text from before the first change.
        /// </summary>
        private string _oldValue = "";
        private System.Drawing.Color _focusedColor = System.Drawing.Color.WhiteSmoke;
        /// <summary>
        /// Holds the background from before focus, which OnLostFocus restores.
        /// </summary>
        private System.Drawing.Color _backColor = System.Drawing.Color.White;

        private bool _isMandatory = true;
        private bool _isValidOutPut = true;
        private bool _smartTab = false;
        private bool _savingRequired = true;
        private bool _clearingRequired = true;
        private bool _valueChanged = false;
        private string _errorMessage = "Please Enter A Value";
        private string _spParameter = "";
        private string _defaultValue = "";
        private PLEnums.SPDataTypes _spParameterDataType = PLEnums.SPDataTypes.VARCHAR;
        private bool _useGlobalFont = true;
        private bool _useGlobalForeColor = true;
        private bool _useGlobalSettings = true;
        private string _themes = "Default";
        private string _helpUrl = "";
        private string _tooltip = "";

        #region DorleTixCom Members
        [Category("DORLETIX"), Browsable(true), DefaultValue(true)]
        public bool IsMandatory
        {
            get
            {
                return _isMandatory;
            }
            set
            {
                _isMandatory = value;
                this.Refresh();
            }
        }

        [Category("DORLETIX"), Browsable(false), DefaultValue(true)]
        public bool IsValidOutPut
        {
            get { return _isValidOutPut; }
        }

        [Category("DORLETIX"), Browsable(true), DefaultValue(false)]
        public bool SmartTab
        {
            get { return _smartTab; }
            set { _smartTab = value; }
        }

        [Category("DORLETIX"), Browsable(true)]
        public bool SavingRequired
        {
            get { return _savingRequired; }
            set { _savingRequired = value; }
        }

        [Category("DORLETIX"), Browsable(true)]
        public bool ClearingRequired
        {
            get { return _clearingRequired; }
            set { _clearingRequired = value; }
        }

        [Category("DORLETIX"), Browsable(true), DefaultValue(false)]
        public bool ValueChanged
        {
            get { return _valueChanged; }
            set { _valueChanged = value; }
        }

        [Category("DORLETIX"), Browsable(true), DefaultValue("Please Enter A Value")]
        public string ErrorMessage
        {
            get { return _errorMessage; }
            set { _errorMessage = value; }
        }

        [Category("DORLETIX"), Browsable(false)]
        public string ControlValue
        {
            get { return Text; }
            // A loaded value is the one that leaving the box compares with.
            set { Text = value; _oldValue = value; }
        }

        [Category("DORLETIX"), Browsable(true), DefaultValue("")]
        public string SpParameter
        {
            get { return _spParameter; }
            set { _spParameter = value; }
        }

        [Category("DORLETIX"), Browsable(true), DefaultValue("")]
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

        [Category("DORLETIX"), Browsable(false), DefaultValue("")]
        public string HelpUrl
        {
            get { return _helpUrl; }
            set { _helpUrl = value; }
        }

        [Category("DORLETIX")]
        public string Tooltip
        {
            get { return _tooltip; }
            set { _tooltip = value; }
        }

        [Category("DORLETIXAdds"), Browsable(true), DefaultValue(typeof(System.Drawing.Color), "Transparent")]
        public override Color BackColor
        {
            // Repaints on each change; this also happens on every focus change, because OnGotFocus
            // and OnLostFocus assign BackColor.
            get { return base.BackColor; }
            set
            {
                base.BackColor = value;
                this.Refresh();
            }
        }

        [Category("DORLETIXAdds"), Browsable(true), DefaultValue("LablePL")]
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; }
        }

        [Category("DORLETIXAdds"), Browsable(true), DefaultValue(typeof(System.Drawing.Color), "Black")]
        public override Color ForeColor
        {
            get { return base.ForeColor; }
            set { base.ForeColor = value; this.Refresh(); }
        }
        #endregion

        [Category("DORLETIXAdds")]
        public System.Drawing.Color FocusedColor
        {
            get { return _focusedColor; }
            set { _focusedColor = value; }
        }

        /// <summary>
        /// Global settings are applied here under the default flags. Turning UseGlobalSettings off
        /// after construction therefore stops only the second application in OnCreateControl; the
        /// font and colour set here remain.
        /// </summary>
        public RichTextBoxPL()
		{
            components = new System.ComponentModel.Container();            
            if (_useGlobalSettings)
                GlobalSettings();
        }

        protected override void OnCreateControl()
        {
            if (_useGlobalSettings)
                GlobalSettings();
            base.OnCreateControl();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            // Captured before the focused colour is applied; in the other order, OnLostFocus would
            // restore the focused colour.
            this._backColor = this.BackColor;
            // Until the box is changed, the text it holds on entry is the one leaving compares
            // with.
            if (!_valueChanged)
                _oldValue = Text;
            this.BackColor = FocusedColor;

            if (!_valueChanged)
            {
                // If the form already reports unsaved changes, the box counts as changed too, so
                // OnLostFocus does not set the form flag again.
                MasterForm form = this.FindForm() as DORLETIX.MasterForm;
                if (form != null && form.ValueChangedStatus)
                    _valueChanged = true;
            }

            base.OnGotFocus(e);
        }

        protected override void OnLostFocus(System.EventArgs e)
        {
            this.BackColor = _backColor;

            // Example: loaded with "abc" and left holding "abd", the text takes the edit colour
            // and the first such change sets the form's ValueChangedStatus. Starting from an empty
            // value, the change is recorded but the colour stays as it was.
            if (_oldValue != Text && _savingRequired == true)
            {
                if (_oldValue != "")
                    this.ForeColor = Utils.TextEditColor();
                // With no form, or a form that is not a MasterForm, the cast or the property
                // access throws before _valueChanged is set, and the catch leaves the box
                // unmarked.
                try
                {
                    if (_savingRequired && !_valueChanged)
                    {
                        ((MasterForm)this.FindForm()).ValueChangedStatus = true;
                        _valueChanged = true;
                    }
                }
                catch { }

            }

            base.OnLostFocus(e);
        }

        protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
        {
            // F5 raises RefreshControl, passing the key arguments, before the base handling runs.
            if (e.KeyCode == Keys.F5)
            {
                if (RefreshControl != null)
                    RefreshControl(this, e);
            }
            base.OnKeyDown(e);
        }

        #region GlobalSettings Members

        public void GlobalSettings()
        {
            if (_useGlobalFont)
                this.Font = Utils.CommonFont;            
            if (_useGlobalForeColor)
                this.ForeColor = Utils.CommonForeColor;
        }
        #endregion

        #region DorleTixCom Members

        /// <summary>
        /// The remembered value becomes empty rather than the text left in the box. Because
        /// _valueChanged is also reset, the next focus takes whatever text is shown as the new
        /// baseline.
        /// </summary>
        public void ClearControl(bool ClearingRequired)
        {
            if (ClearingRequired)
                Text = "";
            _oldValue = "";
            _valueChanged = false;
        }

        public void ClearControl(bool ClearingRequired, string DefaultText)
        {
            if (ClearingRequired)
                Text = DefaultText;
            _oldValue = "";
            _valueChanged = false;
        }

        #endregion
    }        
}
