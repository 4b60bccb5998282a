/*
 * Draws a Windows Forms button with vertical gradient fills that change with its state, and maps
 * clicks to actions on its hosting DORLETIX.MasterForm. Focus and mouse overrides set private
 * flags that DrawFancy reads on the next paint, where one state overlay wins by a fixed priority.
 * When the control is created, OnCreateControl can pull the font, fore colour and gradient colours
 * from DORLETIX.Utils before the first paint. On click, ButtonType decides between a plain Click
 * event and a form action, after copying the success and confirmation texts onto the form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace NorvaVik 
{
	[DefaultProperty("Text"), DefaultEvent("AfterClick")]
	public class ButtonPL: System.Windows.Forms.Button, DORLETIX.IPLCom
	{
		#region Variables

			/// <summary>
			/// Chooses DrawFancy over the base painting in OnPaint, and also gates whether
			/// GlobalSettings overwrites the gradient colours.
			/// </summary>
			private bool _isFancyModel				= true;
			/// <summary>
			/// Read once in OnCreateControl; changing it after the handle exists has no effect
			/// until the control is created again.
			/// </summary>
			private bool _useGlobalSettings			= true;
			
			private string _ConfirmationMessage = string.Empty;
			private string _SucessMessage		= string.Empty;
			
			private System.Drawing.Color _disabledColor				=	Color.FromArgb(118, 217, 255);
			private System.Drawing.Color _buttonGradientColor		=	Color.FromArgb(118, 217, 255);
			private System.Drawing.Color _clickBackColor			=	Color.FromArgb(118,217,255);
			private System.Drawing.Color _clickgradientColor		=	Color.FromArgb(222,236,255);
			private System.Drawing.Color _mouseOverBackColor		=   Color.FromArgb(253,241,229);
			private System.Drawing.Color _mouseOverGradientColor	=  System.Drawing.Color.FromArgb(253,241,229);
			private System.Drawing.Color _buttonFocusColor			=   Color.FromArgb(253,241,229);
			private System.Drawing.Color _buttonFocusGradientColor	= Color.FromArgb(253,241,229);
			private System.Drawing.Color _shadowColor				= Color.DarkGray;


			private PLEnums.ButtonTypes _buttonType					= PLEnums.ButtonTypes.Normal;
			private string _tooltip									= "";

			private System.ComponentModel.IContainer components		= null;

			/// <summary>
			/// Inset of each border line's ends from the corners; at 0 each line spans its full
			/// edge.
			/// </summary>
			private int _borderCurve								= 0;
			private int _borderWidth								= 1;
			private bool _useGlobalFont								= true;
			private bool _useGlobalForeColor						= true;
			private string _themes									= "Default";
			private string _helpUrl									= "";

			
			private Color _baseColor								= Color.FromArgb( 119, 155, 202 );
			private Color _borderColor								= Color.FromArgb( 101, 147, 207 );
		
			/// <summary>
			/// These three flags are written only by the focus and mouse overrides below and read
			/// only by DrawFancy.
			/// </summary>
			private bool _Focused									= false ;
			private bool _isPressed									= false;
			private bool _mouseOver									= false;
		#endregion

		#region Property

			[Category("DORLETIX"),
			DefaultValue(true)]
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

			[Category("DORLETIX"),
			DefaultValue(true)]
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

			[Category("DORLETIX"),
			Browsable(true),
			DefaultValue(true)]
			public bool UseGlobalSettings
			{
				get 
				{
					return this._useGlobalSettings;
				}
				set 
				{
					_useGlobalSettings = value;
				}
			}

			[Category("DORLETIX")]
			public string Themes 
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
			public string HelpUrl 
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

			[Category("DORLETIXAdds")] 
			public Color ButtonFocusColor 
			{
				get 
				{
					return _buttonFocusColor;
				}
				// Setters that call Refresh repaint at once, so a designer change shows
				// immediately.
				set 
				{
					_buttonFocusColor = value;
					Refresh();
				}
			}

			[Category("DORLETIXAdds")]
			public Color ButtonFocusGradientColor 
			{
				get 
				{
					return _buttonFocusGradientColor;
				}
				set 
				{
					_buttonFocusGradientColor = value;
					Refresh();
				}
			}

			[Category("DORLETIXAdds")]
			public string SucessMessage 
			{
				get 
				{
					return _SucessMessage;
				}

				set 
				{
					_SucessMessage = value;
				}
			}

			[Category("DORLETIXAdds")]
			public string ConfirmationMessage 
			{
				get 
				{
					return _ConfirmationMessage;
				}

				set 
				{
					_ConfirmationMessage = value;
				}
			}

			[Category("DORLETIXAdds")]
			[Browsable(true),
			DefaultValue(typeof(System.Drawing.Color),"101,147,207")]
			public Color BorderColor 
			{	
				get 
				{
					return _borderColor;
				}
				set 
				{
					_borderColor = value;
					this.Refresh();
				}
			}

			[Category("DORLETIX"),
			Browsable(true),
			DefaultValue(typeof(System.Drawing.Color),"226,239,255")]
			public override  Color BackColor 
			{	
				get 
				{
					return base.BackColor;
				}
				set 
				{
					base.BackColor = value;
					this.Refresh();
				}
			}

			[Category("DORLETIX"),
			Browsable(true),
			DefaultValue(typeof(System.Drawing.Color),"176,210,255")]
			public Color ButtonGradientColor 
			{	
				get 
				{
					return _buttonGradientColor;
				}
				set 
				{
					_buttonGradientColor = value;
					this.Refresh();
				}
			}

			/// <summary>
			/// Picks the OnClick path: Normal raises the ordinary Click event, and any other value
			/// runs a form action instead.
			/// </summary>
			[Category("DORLETIX"),
			Browsable(true),
			DefaultValue(typeof(PLEnums.ButtonTypes),"Normal")]
			public PLEnums.ButtonTypes ButtonType 
			{	
				get 
				{
					return _buttonType;
				}
				set 
				{
					_buttonType = value;
				}
			}
		
			[Category("DORLETIX"),
			Browsable(true),
			DefaultValue(typeof(System.Drawing.Color),"255,220,138")]
			public Color MouseOverGradientColor 
			{	
				get 
				{
					return _mouseOverGradientColor;
				}
				set 
				{
					_mouseOverGradientColor = value;
					this.Refresh();
				}
			}

			[Category("DORLETIX"),
			Browsable(true),
			DefaultValue(typeof(System.Drawing.Color),"253,241,229")]
			public Color MouseOverBackColor 
			{	
				get 
				{
					return _mouseOverBackColor;
				}
				set 
				{
					_mouseOverBackColor = value;
					this.Refresh();
				}
			}

			[Category("DORLETIX"),
			Browsable(true),
			DefaultValue(typeof(System.Drawing.Color),"226,239,255")]
			public Color ClickGradientColor 
			{	
				get 
				{
					return _clickgradientColor;
				}
				set 
				{
					_clickgradientColor = value;
					this.Refresh();
				}
			}

			[Category("DORLETIX"),
			Browsable(true),
			DefaultValue(typeof(System.Drawing.Color),"118,217,255")]
			public Color ClickBackColor 
			{	
				get 
				{
					return _clickBackColor;
				}
				set 
				{
					_clickBackColor = value;
					this.Refresh();
				}
			}
			
			[Category("DORLETIX"),
			Browsable(true),
			DefaultValue(1)]
			public int BorderWidth 
			{
				get 
				{
					return _borderWidth ;
				}

				// No repaint here; the new width shows on the next paint. A value of 0 or less
				// skips the border entirely.
				set
				{
					_borderWidth = value;
				}
			}

			[Category("DORLETIX"),
			Browsable(true),
			DefaultValue(true)]
			public bool IsFancyModel 
			{	
				get 
				{
					return _isFancyModel ;
				}
				set 
				{
					_isFancyModel = value;
					this.Refresh();
				}
			}

			[Category("DORLETIX"),
			Browsable(true),
			DefaultValue("Text")]
			public override string Text 
			{	
				get 
				{
					return base.Text;
				}
				set 
				{
					base.Text = value;
				}
			}

			[Category("DORLETIX"),
			Browsable(true),
			DefaultValue(typeof(System.Drawing.Color),"255,220,138")]
			public Color DisabledColor 
			{	
				get 
				{
					return _disabledColor;
				}
				// No repaint here; the new colour shows on the next paint while the button is
				// disabled.
				set 
				{
					_disabledColor = value;
				}
			}

		#endregion

		public ButtonPL()
		{
			// Sets the base property directly, skipping this class's BackColor override and its
			// Refresh call.
			base.BackColor = Color.FromArgb(226,239,255);
		}
		#region Override Functions

			protected override void OnGotFocus(EventArgs e)
			{
				
				// Only sets the flag; the focus colours show whenever the button is next painted.
				_Focused = true;
			
				base.OnGotFocus (e);
			}

			protected override void OnLostFocus(EventArgs e)
			{
				
				_Focused = false ;

				base.OnLostFocus (e);
			}

			protected override void OnPaint(PaintEventArgs pevent)
			{	
				// When the fancy model is off, the base button paints itself and all the custom
				// colours are ignored.
				if(IsFancyModel)
					DrawFancy(pevent);
				else
					base.OnPaint(pevent);
			}

			protected override void OnMouseDown(MouseEventArgs mevent)
			{
				_isPressed = true;
				base.OnMouseDown (mevent);
			}

			protected override void OnMouseUp(MouseEventArgs mevent)
			{
				
				_isPressed = false;
	
				base.OnMouseUp (mevent);
			}

			protected override void OnMouseEnter(EventArgs e)
			{
				
				_mouseOver = true;

				base.OnMouseEnter (e);
			}

			protected override void OnMouseLeave(EventArgs e)
			{
			
				_mouseOver = false;
			
				base.OnMouseLeave (e);
			}		

			protected override void OnEnabledChanged(EventArgs e)
			{
			
				// Repaints so DrawFancy can switch to or from the disabled fill.
				Invalidate();
			
				base.OnEnabledChanged (e);
			}

			protected override void OnCreateControl()
			{
				// Runs before the first paint so the global look is in place when the button first
				// appears.
				if(_useGlobalSettings)
					GlobalSettings();

				// The gradient and border are laid out over the whole bounds, so the entire
				// control must repaint on resize, not just the newly exposed area.
				this.ResizeRedraw = true;
				
				Invalidate();

				base.OnCreateControl ();
			}

			protected override void OnClick(System.EventArgs e)
			{
				// Only Normal buttons reach base.OnClick; for the other types the Click event is
				// never raised.
				if(ButtonType == PLEnums.ButtonTypes.Normal)
				{
					base.OnClick (e);
					return;
				}
				// Nothing happens at all when this check fails, with no message shown.
				if(!DORLETIX.Utils.IsValid())
					return;
				// Precondition for any non-Normal ButtonType: the button must sit on a
				// DORLETIX.MasterForm. A button with no form, or on another form type, makes the
				// cast or the member access below throw.
				DORLETIX.MasterForm frm = (DORLETIX.MasterForm)this.FindForm();
				// Copied onto the form before any action runs, so the form's action methods see
				// this button's texts.
				frm.SucessMessage		= _SucessMessage;
				frm.ConfirmationMessage = _ConfirmationMessage;
				
				// Clear, Exit, Cancel and Delete run whether or not the form has changes.
				if(_buttonType == PLEnums.ButtonTypes.Clear)
					frm.DoClear(frm);
				else if(_buttonType == PLEnums.ButtonTypes.Exit)
					frm.DoExit(frm);
				else if(_buttonType == PLEnums.ButtonTypes.Cancel)
					frm.DoCancel(frm);
				else if(_buttonType == PLEnums.ButtonTypes.Delete)
					frm.DoDelete(frm);
				else
				{
					// Ok, Save and SaveAs run only when the form reports changes; otherwise the
					// user gets a warning and nothing is saved.
					if(frm.ValueChangedStatus)
					{
						// Reset before each action so an earlier cancel does not carry over to
						// this one.
						frm.CancelProcess	= false;
						switch(_buttonType)
						{
							case PLEnums.ButtonTypes.Delete:
							{
								frm.DoDelete(frm);
							}break;
							case PLEnums.ButtonTypes.Ok:
							{
								frm.DoOk(frm);
							}break;
							case PLEnums.ButtonTypes.Save:
							{
								frm.DoSave(frm);
							}break;
							case PLEnums.ButtonTypes.SaveAs:
							{
								frm.DoSaveAs(frm);
							}break;
						}
						
					}
					else
					{
						DORLETIX.MessageBoxPL.Show("No Changes Made","Alert",DORLETIX.MessageBoxPL.PLMessageBoxButtons.OK,DORLETIX.MessageBoxPL.PLMessageBoxIcon.Warning);
					}
				}
			}

			protected override void Dispose(bool disposing)
			{
				// Frees child components only on an explicit dispose, not from a finalizer.
				if(disposing && components != null)
				{
					components.Dispose();
				}
				base.Dispose(disposing);
			}

			protected override void OnResize(EventArgs e)
			{
				base.OnResize (e);
				// Repaints after the base handling so the new size is already in Width and Height.
				this.Invalidate();
			}

			protected override void OnMove(EventArgs e)
			{
				base.OnMove (e);
				this.Invalidate();
			}

		#endregion

		#region Functions
			/// <summary>
			/// Paints the background, then the border, then the text and finally the image on top.
			/// Each fill covers the whole bounds, so a state overlay fully hides the base gradient.
			/// </summary>
			private void DrawFancy(System.Windows.Forms.PaintEventArgs pevent)
			{
				Graphics g				= pevent.Graphics;
				Rectangle boundsRect	= new Rectangle( 0, 0, this.Width, this.Height );
			
			
				//Draw background
				Brush bgBrush = new System.Drawing.Drawing2D.LinearGradientBrush(boundsRect, BackColor, _buttonGradientColor, 90);

				g.FillRectangle(bgBrush,boundsRect);

				// Priority is disabled, then pressed, then focused, then mouse over; the first
				// match is the only overlay drawn. A focused button under the mouse therefore
				// shows the focus colours.
				if(!this.Enabled)
				{
					// Each branch disposes the old brush before replacing it so only one brush is
					// alive; the last one is disposed at the end of the method.
					bgBrush.Dispose();
					bgBrush = new System.Drawing.Drawing2D.LinearGradientBrush(boundsRect, _disabledColor, _disabledColor, 90);
					g.FillRectangle(bgBrush,boundsRect);

					
				}
				 else if(_isPressed)
				{
					//Draw Backgound 2
					bgBrush.Dispose();
					bgBrush = new System.Drawing.Drawing2D.LinearGradientBrush(boundsRect, _clickBackColor, _clickgradientColor, 90);
					g.FillRectangle(bgBrush,boundsRect);
				
				
				}
				else if (_Focused)
				{
					bgBrush.Dispose();
					bgBrush = new System.Drawing.Drawing2D.LinearGradientBrush(boundsRect, _buttonFocusColor, _buttonFocusGradientColor, 90);
					g.FillRectangle(bgBrush,boundsRect);				
				}
				else if(_mouseOver)
				{
					bgBrush.Dispose();
					bgBrush = new System.Drawing.Drawing2D.LinearGradientBrush(boundsRect, _mouseOverBackColor, _mouseOverGradientColor, 90);
					g.FillRectangle(bgBrush,boundsRect);				
				}

				if(_borderWidth>0)
				{
					Pen pn		= new System.Drawing.Pen(this._borderColor,_borderWidth);
				
					g.DrawLine(pn,new Point(_borderCurve,0),new Point(this.Width-_borderCurve,0));
					// The right and bottom lines are pulled in by the border width so the pen
					// stays inside the control. For Width 80 and width 1 the right line sits at x
					// 79, the last visible column.
					g.DrawLine(pn,new Point((this.Width-_borderWidth),_borderCurve),new Point((this.Width-_borderWidth),(this.Height-_borderCurve)));
					g.DrawLine(pn,new Point((this.Width-_borderCurve),(this.Height-_borderWidth)),new Point(_borderCurve,(this.Height-_borderWidth)));
					g.DrawLine(pn,new Point(0,(this.Height-_borderCurve)),new Point(0,_borderCurve));
					pn.Dispose();
				}
		

				// Text that is empty or only whitespace is skipped.
				if(Text.Trim()!=string.Empty)
				{
					System.Drawing.StringFormat format = new StringFormat();

					// Shows an ampersand in Text as an underline under the next character instead
					// of printing the ampersand.
					format.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
					using(SolidBrush textBrush = new SolidBrush(this.ForeColor))
						pevent.Graphics.DrawString(Text,this.Font,textBrush,GetTextPoint(pevent.Graphics),format);
					format.Dispose();
				}
				// The image is drawn after the text, so where the two overlap the image covers the
				// text.
				if(this.Image!=null)
				{
					pevent.Graphics.DrawImage(this.Image,GetImagePoint(g));
				}
				bgBrush.Dispose();
			}

			/// <summary>
			/// Returns the top-left point for the text, working from TextAlign and the measured
			/// text size. TopLeft and any unmatched value keep the default of 2,2.
			/// </summary>
			private PointF GetTextPoint(Graphics g)
			{
				int pad				= 2;
				int boundx			= this.Width;
				int boundy			= this.Height;
				SizeF s				= g.MeasureString(this.Text,this.Font);

				float xposn			= pad;
				float yposn			= pad;

				switch(this.TextAlign)
				{
					case ContentAlignment.BottomCenter:
					{
						// Float division, since the measured size is SizeF. Width 100 and text
						// width 40 give x 30.
						xposn = (boundx - s.Width)/2;
						yposn = boundy - s.Height;
					}break;
					case ContentAlignment.BottomLeft:
					{
						yposn = boundy - s.Height;
					}break;
					case ContentAlignment.BottomRight:
					{
						xposn = boundx - s.Width;
						yposn = boundy - s.Height;
					}break;
					case ContentAlignment.MiddleCenter:
					{
						// With an image, centred text starts 5 pixels after the image's width
						// instead of centring, so that text and image sit side by side.
						if(this.Image!=null)
							xposn	= this.Image.Width+5;
						else
							xposn = (boundx - s.Width)/2;

						// The extra minus 1 lifts centred text slightly. Height 30 and text height
						// 14 give y = (30 - 14) / 2 - 1 = 7.
						yposn = (boundy - s.Height)/2 - 1;
					}break;
					case ContentAlignment.MiddleLeft:
					{
						yposn = (boundy - s.Height)/2;
					}break;
					case ContentAlignment.MiddleRight:
					{
						// When the text is wider than the control this goes negative and the start
						// of the text is clipped.
						xposn = boundx - s.Width;
						yposn = (boundy - s.Height)/2;
					}break;
					case ContentAlignment.TopCenter:
					{
						xposn = (boundx - s.Width)/2;
					}break;
					case ContentAlignment.TopRight:
					{
						xposn = boundx - s.Width;
					}break;

				}


				return new PointF(xposn,yposn);
			}

			/// <summary>
			/// Works like GetTextPoint but uses ImageAlign and the image's own size. It reads
			/// Image.Size, so it must only be called when Image is set, as DrawFancy does.
			/// </summary>
			private PointF GetImagePoint(Graphics g)
			{
				int pad				= 2;
				int boundx			= this.Width;
				int boundy			= this.Height;
				System.Drawing.Size s = this.Image.Size;


				float xposn			= pad;
				float yposn			= pad;

				switch(this.ImageAlign)
				{
					case ContentAlignment.BottomCenter:
					{
						// Integer division here, since Size uses ints. Width 101 and image width
						// 20 give (101 - 20) / 2 = 40.
						xposn = (boundx - s.Width)/2;
						yposn = boundy - s.Height;
					}break;
					case ContentAlignment.BottomLeft:
					{
						yposn = boundy - s.Height;
						// The left alignments add 2 to the padding, so the image starts at x 4.
						xposn += 2;
					}break;
					case ContentAlignment.BottomRight:
					{
						xposn = boundx - s.Width;
						yposn = boundy - s.Height;
					}break;
					case ContentAlignment.MiddleCenter:
					{
						xposn = (boundx - s.Width)/2;
						yposn = (boundy - s.Height)/2;
					}break;
					case ContentAlignment.MiddleLeft:
					{
						yposn = (boundy - s.Height)/2;
						xposn += 2;
					}break;
					case ContentAlignment.MiddleRight:
					{
						xposn = boundx - s.Width;
						yposn = (boundy - s.Height)/2;
					}break;
					case ContentAlignment.TopCenter:
					{
						xposn = (boundx - s.Width)/2;
					}break;
					case ContentAlignment.TopRight:
					{
						xposn = boundx - s.Width;
					}break;

				}


				return new PointF(xposn,yposn);
			}

			/// <summary>
			/// Copies the shared DORLETIX.Utils look onto this button, with each part controlled by
			/// its own flag.
			/// </summary>
			public void GlobalSettings()
			{
				if(_useGlobalFont)
					this.Font		= DORLETIX.Utils.ButtonFont;

				if(_useGlobalForeColor)
					this.ForeColor	= DORLETIX.Utils.ButtonForeColor;

				// The click back colour and border colour are not overwritten and keep their own
				// values. BackColor goes through the override, so this also triggers a Refresh.
				if(_isFancyModel)
				{
					BackColor						= DORLETIX.Utils.ButtonBackColor;
					_buttonGradientColor			= DORLETIX.Utils.ButtonGradientColor;
					_clickgradientColor				= DORLETIX.Utils.ButtonClickGradientColor;
					_mouseOverBackColor				= DORLETIX.Utils.ButtonMouseOverBackColor;
					_mouseOverGradientColor			= DORLETIX.Utils.ButtonMouseOverGradientColor;
					_buttonFocusColor				= DORLETIX.Utils.ButtonFocusBackColor;
					_buttonFocusGradientColor		= DORLETIX.Utils.ButtonFocusGradientColor;
					_disabledColor					= DORLETIX.Utils.DisabledColor;
				}
			}
		#endregion
	}
}
