/*
 * Draws a straight horizontal or vertical line as a Windows Forms panel, where the background
 * color is the line color and the short side is the thickness. The constructor makes a 200 by 1
 * black strip. Changing Orientation stores the new value and then calls SetLine, which swaps the
 * sides under a new size cap. When the control is created, GlobalSettings copies the shared font
 * and fore color from Utils unless the flags turn this off.
 */
#region Using directives

using DORLETIX;
using PLEnums;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;


#endregion

namespace CyteZo
{
	public class Line : System.Windows.Forms.Panel, IPLCom
	{
		#region Required designer variable.

		private System.ComponentModel.IContainer components = null;

		#endregion

		/// <summary>
		/// Starts as Horizontal to match the 200 by 1 size set in the constructor; SetLine reads it
		/// to choose the cap.
		/// </summary>
		private PLEnums.Orientations _orientation = PLEnums.Orientations.Horizontal;
		private bool _useGlobalFont = true;
		private bool _useGlobalForeColor = true;
		/// <summary>
		/// Checked only in OnCreateControl, while the two flags above are checked again inside
		/// GlobalSettings, so both levels must be true for a setting to apply.
		/// </summary>
		private bool _useGlobalSettings = true;
		private string _themes = "Default";
		private string _helpUrl = "";
		private string _tooltip = "";

		#region Constructor

		public Line()
		{
			components = new System.ComponentModel.Container();

			this.BackColor = Color.Black;
			this.AutoSize = false;
			this.Size = new Size( 200, 1);
			// This call goes through the overridden setter, which ignores the 1000 by 1 given here
			// and stores 1000 by 5, so a thickness of up to 5 is allowed.
			MaximumSize = new Size( 1000, 1); 
		}

		#endregion

		#region OnCreateControl

		protected override void OnCreateControl()
		{
			if(_useGlobalSettings)
				GlobalSettings();
			
			// Makes the panel repaint on every resize, so the background fill follows the new
			// size.
			this.ResizeRedraw = true;
			
			base.OnCreateControl();
		}

		#endregion

		#region OnResize

		protected override void OnResize(EventArgs eventargs)
		{
			// Reset on every resize, so a border set elsewhere is dropped the next time the size
			// changes.
			BorderStyle = BorderStyle.None;
			base.OnResize(eventargs);
		}

		#endregion

		#region Dispose

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		# endregion

		#region Designer

		#region SetLine

		/// <summary>
		/// Both branches swap width and height, so Orientation calls this only when it changes. The
		/// cap is set first so the swapped size is clamped: 200 by 1 turned vertical becomes 1 by
		/// 200 under a 5 by 1000 cap.
		/// </summary>
		private void SetLine()
		{
			// Writes base.MaximumSize directly because the overridden setter would always store
			// 1000 by 5 and so block the 5 by 1000 vertical cap.
			if(_orientation == Orientations.Horizontal)
			{
				int Tmp_Wid = this.Width;
				int Tmp_Hgt = this.Height;

				//max size for horizontal line
				base.MaximumSize = new Size( 1000, 5);
				this.Width = Tmp_Hgt;
				this.Height = Tmp_Wid;
			}
			else
			{
				int Tmp_Wid = this.Width;
				int Tmp_Hgt = this.Height;
                
				//max size for vertical line
				base.MaximumSize = new Size( 5, 1000);
				this.Width = Tmp_Hgt;
				this.Height = Tmp_Wid;
			}
		}

		#endregion

		#endregion

		#region IPLCom Members

		public void GlobalSettings()
		{
			// The flags are read only when this runs; changing them later has no effect until
			// GlobalSettings is called again.
			if( _useGlobalFont )
				this.Font = Utils.CommonFont;

			if( _useGlobalForeColor )
				this.ForeColor = Utils.CommonForeColor;	
		}

		#endregion

		#region Public Properties

		#region UseGlobalFont

		[ Category("DORLETIX") ]
		[ DefaultValue(true) ]
		public bool UseGlobalFont
		{
			set
			{
				_useGlobalFont = value;
			}
			get
			{
				return _useGlobalFont;
			}
		}

		#endregion

		#region UseGlobalForeColor

		[ Category("DORLETIX") ]
		[ DefaultValue(true) ]
		public bool UseGlobalForeColor
		{
			set
			{
				_useGlobalForeColor = value;
			}
			get
			{
				return _useGlobalForeColor; 
			}
		}

		#endregion

		#region UseGlobalSettings

		[ Category("DORLETIX") ]
		[ Browsable( true ) ]
		[ DefaultValue(true) ]
		public bool UseGlobalSettings
		{
			set
			{
				_useGlobalSettings = value;
			}
			get
			{
				return _useGlobalSettings;
			}
		}

		#endregion

		#region Themes

		[ Category("DORLETIX") ]
		public string Themes
		{
			set
			{
				_themes = value;
			}
			get
			{
				return _themes;
			}
		}

		#endregion

		#region HelpUrl

		[ Category("DORLETIX") ]
		public string HelpUrl
		{
			set
			{
				_helpUrl = value ;
			}
			get
			{
				return _helpUrl ;
			}
		}

		#endregion

		#region Tooltip

		[ Category("DORLETIX") ]
		public string Tooltip
		{
			set
			{
				_tooltip = value ;
			}
			get
			{
				return _tooltip;
			}
		}

		#endregion

		#region LineColor

		[ Category("DORLETIX") ]
		[ Browsable(true) ]
		[ DefaultValue(typeof(System.Drawing.Color), "Black") ]
		public Color LineColor
		{
			set
			{
				// Write-only, because the line is the panel's filled background and its color is
				// simply BackColor.
				this.BackColor = value ;
			}
		}

		#endregion

		#region LineThickness

		[ Category("DORLETIX") ]
		[ Browsable(true) ]
		[ DefaultValue(typeof(System.Drawing.Size), "200,1") ]
		public int LineThickness
		{
			set
			{
				// The thickness is the short side: Height for a horizontal line, Width for a
				// vertical one. It is clamped by MaximumSize, so any value above 5 gives 5.
				if(_orientation == Orientations.Vertical)
					this.Width = value;
				else
					this.Height = value;
			}
		}

		#endregion

		#region MaximumSize

		[Category("DORLETIX")]
		public override System.Drawing.Size MaximumSize
		{
			get
			{
				return base.MaximumSize;
			}
			set
			{
				// The incoming value is ignored and every set stores 1000 by 5.
				base.MaximumSize = new Size(1000,5);
			}
		}

		#endregion

		#region Orientation

		[ Category("DORLETIX") ]
		[ DefaultValue(typeof(PLEnums.Orientations), "Horizontal") ]
		public Orientations Orientation
		{
			set
			{
				if(_orientation != value)
				{
					// The field is stored before SetLine runs because SetLine branches on it to
					// choose the new cap.
					_orientation = value;
					SetLine();
				}
			}
			get
			{
				return _orientation;
			}
		}

		#endregion

		#endregion
	}
}
