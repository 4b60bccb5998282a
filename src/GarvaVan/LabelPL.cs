/*
 * A Windows Forms label that paints itself: a vertical gradient background, its text at a position
 * worked out from TextAlign, an optional overlay of the first character in MandatoryColor, and an
 * optional one-pixel border. Most visual setters call Refresh, so a change repaints at once. When
 * the control is created and UseGlobalSettings is on, the font and text color are taken from
 * DORLETIX.Utils, each under its own flag. SpParameter, SavingRequired, HelpUrl, Tooltip and
 * similar properties are only stored here for other code to read. ClearControl optionally resets
 * Text and always clears ValueChanged.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;

namespace GarvaVan {
  public class LabelPL :Label, DORLETIX.IPLCom, DORLETIX.IPLComProp {
    private Color _backgroundGradientColor = Color.Transparent;
    private Color _mandatoryColor = Color.Red;
    /// <summary>
    /// Default border color. BorderRequired replaces it with Black only when it is Transparent at
    /// the moment the border is switched on.
    /// </summary>
    private Color _borderColor = Color.FromArgb(101,147,207);

    private bool _borderRequired = false;
    private bool _isMandatory = false;
    private bool _isValidOutPut = true;
    private bool _smartTab = false;
    private bool _savingRequired =false;
    private bool _clearingRequired = false;
    private bool _valueChanged = false;

    private string _errorMessage ="Please Set Lable";
    private string _spParameter ="";
    private string _defaultValue = "";

    bool _useGlobalFont = true;
    bool _useGlobalForeColor = true;
    bool _useGlobalSettings = true;

    string _themes ="Default";
    string _helpUrl ="";
    string _tooltip ="";

    private System.ComponentModel.IContainer components = null;

    #region Properties
    [Category("DORLETIX")]
    public bool IsMandatory {
      get
      {
        return _isMandatory;
      }
      set
      {
        _isMandatory = value;
        // Refreshing here makes the first-character overlay appear or disappear at once.
        Refresh();
      }
    }

    [Category("DORLETIX"),Browsable(false),DefaultValue(true)]
    public bool IsValidOutPut {
      // Read-only, and nothing in this class assigns the field, so it keeps its initial value of
      // true.
      get { return _isValidOutPut;}
    }

    [Category("DORLETIX"),Browsable(false),DefaultValue(false)]
    public bool SmartTab {
      get {return _smartTab; }
      set { _smartTab = value; }
    }

    [Category("DORLETIXAdds"), Browsable(true), DefaultValue(typeof(System.Drawing.Color),"Red")]
    public Color MandatoryColor{
      get{return _mandatoryColor; }
      set {
        _mandatoryColor = value;
        Refresh(); 
      }
    }

    [Category("DORLETIX"), Browsable(true)]
    public bool SavingRequired {
      get {return _savingRequired;}
      set {_savingRequired = value;}
    }

    [Category("DORLETIX"), Browsable(false)]
    public bool ClearingRequired {
      get {return _clearingRequired;}
      set {_clearingRequired = value;}
    }

    [Category("DORLETIX"), Browsable(false) ,DefaultValue(false)]
    public bool ValueChanged {
      get {return _valueChanged;}
      set {_valueChanged = value;}
    }

    [Category("DORLETIX"), Browsable(false) ,DefaultValue("Please Set Lable")]
    public string ErrorMessage {
      get {return _errorMessage;}
      set {_errorMessage = value;}
    }

    [Category("DORLETIX"), Browsable(false)]
    public string ControlValue {
      get  { return this.Text; }
      // Assigning Text goes through the overridden Text setter below, which also repaints.
      set { Text = value;  Refresh(); }
    }

    [Category("DORLETIX"), DefaultValue("")]
    public string SpParameter {
      get {return _spParameter;}
      set {_spParameter = value;}
    }

    [Category("DORLETIX"), Browsable(false),DefaultValue("")]
    public string DefaultValue {
      get {return _defaultValue;}
      set {_defaultValue = value;}
    }

    [Category("DORLETIXAdds"), Browsable(true), DefaultValue(typeof(System.Drawing.Color),"Transparent")]
    public override Color BackColor {
      get {return base.BackColor; }
      set {
        base.BackColor = value;
        Refresh(); 
      }
    }

    [Category("DORLETIXAdds"), Browsable(true), DefaultValue("LablePL")]
    public override string Text {
      get {return base.Text; }
      set {
        base.Text = value;
        Refresh(); 
      }
    }

    [Category("DORLETIXAdds"), Browsable(true), DefaultValue(typeof(System.Drawing.Color),"Black")]
    public override Color ForeColor {
      get{return base.ForeColor; }
      set   {
        base.ForeColor = value;
        Refresh(); 
      }
    }

    [Category("DORLETIXAdds"), Browsable(true), DefaultValue(typeof(Color),"Transparent")]
    public Color BackgroundGradientColor {
      get { return _backgroundGradientColor; }
      set {
        _backgroundGradientColor = value;
        Refresh(); 
      }
    }

    [Category("DORLETIXAdds"), Browsable(true), DefaultValue(typeof(Color),"101,147,207")]
    public Color BorderColor {
      get { return _borderColor; }
      set {
        _borderColor = value;
        Refresh(); 
      }
    }

    [Category("DORLETIXAdds"), Browsable(true), DefaultValue(false)]
    public bool BorderRequired {
      get { return _borderRequired; }
      set {
        _borderRequired = value;
        // A transparent border would draw nothing, so enabling it swaps Transparent for Black.
        // Setting BorderColor to Transparent afterwards is not changed back.
        if(_borderRequired && _borderColor == Color.Transparent )
          _borderColor = Color.Black;
        Refresh(); 
      }
    }

    [Category("DORLETIX"), DefaultValue(true)]
    public bool UseGlobalFont  {
      get { return _useGlobalFont; }
      set { _useGlobalFont = value;}
    }

    [Category("DORLETIX"), DefaultValue(true)]
    public bool UseGlobalForeColor  {
      get { return _useGlobalForeColor; }
      set { _useGlobalForeColor = value; }
    }

    [Category("DORLETIX"), DefaultValue(true)]
    public bool UseGlobalSettings  {
      get {return _useGlobalSettings;}
      set { _useGlobalSettings = value; }
    }

    [Category("DORLETIX"),DefaultValue("Default")]
    public string Themes {
      get {return _themes;}
      set {_themes = value;}
    }

    [Category("DORLETIX"), Browsable(false),DefaultValue("")]
    public string HelpUrl {
      get {return _helpUrl;}
      set {_helpUrl = value;}
    }

    [Category("DORLETIX")]
    public string Tooltip {
      get {return _tooltip;}
      set {_tooltip = value;}
    }
   
    #endregion

    public LabelPL() {
      components = new System.ComponentModel.Container();
      // This goes through the BackColor override, so it also triggers a Refresh. The value matches
      // the property's DefaultValue attribute.
      BackColor = Color.Transparent;
    }

    protected override void OnCreateControl() {
      // The shared font and color are applied when the control is created, so they replace any
      // Font or ForeColor set earlier, such as in the designer, unless their flags are turned off.
      if(_useGlobalSettings) 
        GlobalSettings();
      base.OnCreateControl();
    }

    protected override void OnPaint(PaintEventArgs pe) {
      try {
        // Empty or whitespace-only text skips both the background fill and the text, but the
        // border below is still drawn.
        if(Text.Trim()!="") {

          Rectangle r = new Rectangle(0,0,Width,Height);
          // An angle of 90 degrees makes the gradient run from BackColor at the top to
          // BackgroundGradientColor at the bottom. With both at their Transparent defaults, the
          // fill shows nothing.
          LinearGradientBrush b = new LinearGradientBrush(r, BackColor, _backgroundGradientColor, 90f );
          pe.Graphics.FillRectangle( b, r );
          b.Dispose();
      
          // Kept so the mandatory overlay can redraw just the first character at the same point as
          // the full text. For example, "Name" gets its "N" painted over in MandatoryColor.
          string FirstChar = Text.Substring(0,1);
          SizeF textSize = pe.Graphics.MeasureString(Text,Font);
          PointF location =GetLocation(textSize);
          using(SolidBrush textBrush = new SolidBrush(ForeColor))
            pe.Graphics.DrawString(Text,Font,textBrush, location);
          if(_isMandatory) {
            using(SolidBrush mandatoryBrush = new SolidBrush(_mandatoryColor))
              pe.Graphics.DrawString( FirstChar,Font,mandatoryBrush, location);
          }
        }
        if(_borderRequired) {
          Pen p = new Pen(_borderColor,1);
          // The four lines join (1,1), (Width-1,1), (Width-1,Height-1) and (1,Height-1), so the
          // box sits one pixel in from the top and left edges.
          pe.Graphics.DrawLine(p,1,1,Width-1,1);
          pe.Graphics.DrawLine(p,Width-1,1,Width-1,Height-1);
          pe.Graphics.DrawLine(p,Width-1,Height-1,1,Height-1);
          pe.Graphics.DrawLine(p,1,Height-1,1,1);
          p.Dispose();
        }
      } catch {}
    }

    protected override void Dispose( bool disposing ){
      if( disposing ) {
        if(components != null) {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    /// <summary>
    /// Returns the top-left point for DrawString. The measured text size is placed inside the
    /// control's Width and Height according to TextAlign. The edge margin is 2 pixels when AutoSize
    /// is off and 0 when it is on.
    /// </summary>
    private PointF GetLocation(SizeF TextSize) {
      float X=0.0f;
      float Y=0.0f;
      float Margin =0;
      if(!AutoSize) Margin=2;

      // All nine ContentAlignment values are handled. Centered axes ignore the margin. For
      // example, with Width 100, text width 40, Height 20, text height 14, MiddleRight and
      // AutoSize off: X = 100 - 42 = 58 and Y = (20 - 14) / 2 = 3.
      switch(TextAlign)
      {
        case ContentAlignment.BottomCenter:
          X = (Width - TextSize.Width)/2;
          Y = Height - (TextSize.Height + Margin);
          break;
        case ContentAlignment.BottomLeft:
          X = Margin;
          Y = Height - (TextSize.Height +Margin);
          break;
        case ContentAlignment.BottomRight:
          X = Width - (TextSize.Width +Margin);
          Y = Height - (TextSize.Height +Margin);
          break;
        case ContentAlignment.MiddleCenter:
          X = (Width - TextSize.Width)/2;
          Y = (Height - TextSize.Height)/2;
          break;
        case ContentAlignment.MiddleLeft:
          X = Margin;
          Y = (Height - TextSize.Height)/2;
          break;
        case ContentAlignment.MiddleRight:
          X = Width - (TextSize.Width +Margin);
          Y = (Height - TextSize.Height)/2;
          break;
        case ContentAlignment.TopCenter:
          X = (Width - TextSize.Width)/2;
          Y = Margin;
          break;
        case ContentAlignment.TopLeft:
          X = Margin;
          Y = Margin;
          break;
        case ContentAlignment.TopRight:
          X = Width - (TextSize.Width +Margin);
          Y = Margin;
          break;

      }
      return new PointF(X,Y);
    }

    #region Methoads
    /// <summary>
    /// Public, so it can be called again after the shared values in DORLETIX.Utils change.
    /// Assigning ForeColor goes through the override and repaints.
    /// </summary>
    public void GlobalSettings() {
      if(_useGlobalFont) 
        Font = DORLETIX.Utils.CommonFont;
      if(_useGlobalForeColor)
        ForeColor = DORLETIX.Utils.CommonForeColor;
    }

    /// <summary>
    /// The parameter has the same name as the ClearingRequired property and hides it. Only the
    /// argument passed in decides whether Text is cleared.
    /// </summary>
    public void ClearControl(bool ClearingRequired) {
      if(ClearingRequired)
        this.Text = "";
      // ValueChanged is reset whether or not the text was cleared.
      _valueChanged = false;
    }
    ///Overloaded
    public void ClearControl(bool ClearingRequired, string DefaultText) {
      // Same as the single-argument version, but writes DefaultText into Text instead of an empty
      // string.
      if(ClearingRequired)
        this.Text = DefaultText;
      _valueChanged = false;
    }


    #endregion
  }
}
