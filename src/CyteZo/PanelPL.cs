/*
 * A WinForms panel that paints a vertical gradient from BackColor down to GradientColor, with an
 * optional one-pixel border in BorderColor. When the control is created and UseGlobalSettings is
 * on, it copies Utils.CommonFont and Utils.CommonForeColor, each only if its own flag is also on.
 * Setting any of the three colors invalidates the panel, and ResizeRedraw makes a resize repaint
 * the whole area. Themes, HelpUrl and Tooltip are stored but not read in this class.
 */
using System;
using System.ComponentModel;
using System.Drawing;

using System.Windows.Forms;

using DORLETIX;

namespace CyteZo
{
	public class PanelPL : Panel, IPLCom
	{
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;


    [Category("DORLETIX")]
    [DefaultValue(true)]
    public bool UseGlobalFont
    {
      get 
      {
        return _useGlobalFont;
      }
      set
      {
        _useGlobalFont = value;
      }
    }
    [Category("DORLETIX")]
    [DefaultValue(true)]
    public bool UseGlobalForeColor
    {
      get 
      {
        return _useGlobalForeColor; 
      }
      set
      {
        _useGlobalForeColor = value;
      }
    }

    [Category("DORLETIX")]
    [Browsable(true)]
    [DefaultValue(true)]
    public bool UseGlobalSettings
    {
      get 
      {
        return _useGlobalSettings; 
      }
      set
      {
        _useGlobalSettings = value;
      }
    }

    [Category("DORLETIX")]
    public String Themes
    {
      get 
      {
        return _themes; 
      }
      set
      {
        _themes = value;
      }
    }

    [Category("DORLETIX")]
    public String HelpUrl
    {
      get 
      {
        return _helpUrl; 
      }
      set
      {
        _helpUrl = value;
      }
    }

    [Category("DORLETIX")]
    public String Tooltip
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

    [Category("DORLETIXAdds")]
    public virtual bool BorderRequired
    {
      get 
      {
        return _borderRequired; 
      }
      set
      {
        _borderRequired = value;
      }
    }

    [Category("DORLETIXAdds")]
    [Browsable(true)]
    [DefaultValue(typeof(Color), "119, 155, 202")]
    public Color BorderColor
    {
      get 
      {
        return _borderColor; 
      }
      set
      {
        _borderColor = value;
        this.Invalidate();
      }
    }

    [Category("DORLETIXAdds")]
    [Browsable(true)]
    [DefaultValue(typeof(Color), "215, 232, 255")]
    public override Color BackColor
    {
      get 
      {
        return base.BackColor; 
      }
      set
      {
        base.BackColor = value;
        this.Invalidate();
      }
    }

    [Category("DORLETIXAdds")]
    [Browsable(true)]
    [DefaultValue(typeof(Color), "156, 200, 255")]
    public virtual Color GradientColor
    {
      get 
      {
        return _GradientColor; 
      }
      set
      {
        _GradientColor = value;
        this.Invalidate();
      }
    }

 
    /// <summary>
    /// These initializers must match the DefaultValue attributes above, because the designer treats
    /// a value equal to DefaultValue as unchanged and leaves it out of generated code.
    /// </summary>
    private bool                _borderRequired     = true;
    private Color               _borderColor        = Color.FromArgb(119, 155, 202);
    private Color               _GradientColor      = Color.FromArgb(156, 200, 255);

    private bool                _useGlobalFont      = true;
    private bool                _useGlobalForeColor = true;
    private bool                _useGlobalSettings  = true;

    private String              _themes             = "Default";
    private String              _helpUrl            = "";
    private String              _tooltip            = "";


    public PanelPL() 
    {
      this.components       = new System.ComponentModel.Container();
    }

    protected override void OnCreateControl()
    {
      // The globals are applied once, at creation. Changing a flag later has no effect unless
      // GlobalSettings is called again.
      if (_useGlobalSettings) GlobalSettings();
      this.ResizeRedraw = true;
      base.OnCreateControl();
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      // LinearGradientBrush throws on a zero-width or zero-height rectangle. Panels 2 pixels or
      // smaller in either direction therefore skip the custom drawing, and only base.OnPaint runs.
      if ((this.Width>2)&&(this.Height>2))
      {
        Graphics    g = e.Graphics;

        Rectangle r = new Rectangle(0, 0, Width, Height);
        // An angle of 90 runs the gradient top to bottom. On a panel 100 pixels high, the top row
        // is close to BackColor and the bottom row is close to GradientColor.
        Brush b = new System.Drawing.Drawing2D.LinearGradientBrush(r, base.BackColor, _GradientColor, 90);

        g.FillRectangle(b, r); 
        b.Dispose();
        
        if (_borderRequired)
        {
          Pen pen = new Pen(_borderColor, 1);
          
          // The border runs from 1 to Width-1 and from 1 to Height-1. On a 10x10 panel, the
          // vertical edges fall at x=1 and x=9.
          g.DrawLine(pen, 1, 1, this.Width-1, 1);
          g.DrawLine(pen, this.Width-1, 1, this.Width-1, this.Height-1);
          g.DrawLine(pen, this.Width-1, this.Height-1, 1, this.Height-1);
          g.DrawLine(pen, 1, this.Height-1, 1, 1);
          pen.Dispose();
        }
      }
      base.OnPaint(e);
    }
    
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if (components != null) 
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
		}

		/// <summary>
		/// This method does not check UseGlobalSettings itself, so calling it directly applies the
		/// globals whenever the font or forecolor flag is on.
		/// </summary>
		public void GlobalSettings()
    {
      if(_useGlobalFont) this.Font       = Utils.CommonFont;
      if(_useGlobalForeColor) this.ForeColor = Utils.CommonForeColor;
    }
  }
}
