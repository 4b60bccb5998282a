using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections;
using System.Drawing.Drawing2D;
using DORLETIX;
namespace GarvaVan
{
	public class Calendar:System.Windows.Forms.UserControl, IPLCom, IPLComProp
	{
		private System.ComponentModel.IContainer components = null;
		private PLEnums.CloseMode _closingMode = PLEnums.CloseMode.Normal;
		private float _calCellHeight = 0;
		private float _calCellWidth = 0;
		private int _imageLeftMargin = 4;
		private int _imageHeight = 0;
		private int _imageWidth = 0;
		private int _monthTxtWidth = 0;
		private int _yearTxtWidth = 0;
		private int _yearTxtLeft = 0;
		private int _BorderThick = 1;
		private int _MonTitleHeight = 25;
		private int _DayTitleHeight = 22;
		private int _FooterHeight = 25;
		private bool _firstPaint = true;
		private string _formMode = "N";
		private string calToolTip = "";
		private ToolTip objToolTip = new ToolTip();
		private Rectangle _monPreImgRec = new Rectangle();
		private Rectangle _monNextImgRec = new Rectangle();
		private Rectangle _yearPreImgRec = new Rectangle();
		private Rectangle _yearNextImgRec = new Rectangle();
		private Rectangle _TodayRec = new Rectangle();
		private PLEnums.Days _weekEndDay = PLEnums.Days.Sunday;
		private Hashtable _dayColIndex = new Hashtable();
		private Hashtable _months = new Hashtable();
		private Hashtable _toolTipCol = new Hashtable();
		private Hashtable _SelectedCellCol = new Hashtable();
		private DateTime _minDate = new DateTime(1900, 1, 1);
		private DateTime _maxDate = new DateTime(2100, 1, 1);
		private DateTime _selectedDate = DateTime.Today;
		private Color _SelCellBackColor = Color.LightPink;
		private Color _SelCellForeColor = Color.Green;
		private Color _SelDateForeColor = Color.Black;
		private Color _SelDateBackColor = Color.FromArgb(103, 103, 103);
		private Color _WeekEndBackColor = Color.Gainsboro;
		private Color _borderColor = Color.FromArgb(101, 147, 207);
		private Color _calBackColor = Color.White;
		private Color _WeekEndForeColor = Color.Red;
		private Color _MonTitleBackColor = Color.FromArgb(226, 239, 255);
		private Color _MonGradientColor = Color.FromArgb(176, 210, 255);
		private Color _MonTitleForeColor = Color.Black;
		private Color _DayTitleForeColor = Color.Black;
		private Color _FooterForeColor = Color.Black;
		private Color _FooterBackColor = Color.FromArgb(103, 103, 103);
		private Color _trailingForeColor  = Color.DarkGray;
		private Color _DayTextForeColor = Color.Black;

		private Font _MonTitleFont = new Font("Arial", 8, FontStyle.Regular);
		private Font _SelectedCellFont = new Font("Arial", 9, FontStyle.Bold);
		private Font _DayTitleFont = new Font("Arial", 8, FontStyle.Bold);
		private Font _FooterFont = new Font("Arial", 8, FontStyle.Regular);
		private Font _DayTextFont = new Font("Arial", 8, FontStyle.Regular);
		private bool _trailingReqd = true;
		private bool _clickOnClose=true;
		private bool _exitButtonReqd = false;
		private bool _isloading=false;
		private bool _isValidCalCell = false;
		private TextBox objTextBox = new TextBox();

		#region DORLETIX Defatault controls settings
		bool _isMandatory = false;
		bool _isValidOutPut = true;
		bool _smartTab = true;
		bool _savingRequired = true;
		bool _clearingRequired = true;
		bool _valueChanged = false;
		string _errorMessage = "";
		string _spParameter = "";
		string _defaultValue = "";
		PLEnums.SPDataTypes _spParameterDataType = PLEnums.SPDataTypes.DATETIME;
		bool _useGlobalFont = true;
		bool _useGlobalForeColor = true;
		bool _useGlobalSettings = true;
		string _themes = "Default";
		string _helpUrl = "";
		string _tooltip = "";
		#endregion

		#region Constructor Stuff
		public Calendar()
		{
			components = new System.ComponentModel.Container();
			AddMonths();
			this.MinimumSize = new Size(180, 166);
			this.Size = new Size(180, 166);
		}
		/// <summary>
		/// "F" mode makes a click on a date, Enter or Escape close the form that hosts the
		/// calendar; the control is also made taller.
		/// </summary>
		public Calendar(string FormMode)
		{
			components = new System.ComponentModel.Container();
			AddMonths();
			this.MinimumSize = new Size(180, 210);
			this.Size = new Size(180, 210);

			_formMode = FormMode;
		}
		#endregion

		#region maintianing Events
		protected override void OnLoad(EventArgs e)
		{
			SetAutoCompleteSource();
			// Opaque means the background is not painted for the control, so OnPaint has to fill
			// the whole area itself.
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.Opaque | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			base.OnLoad(e);
		}
		protected override void OnCreateControl()
		{
			if(_useGlobalSettings)	GlobalSettings();
			// Keys are DayOfWeek names as DayOfWeek.ToString() returns them, which do not depend
			// on the culture; the header letters below assume Sunday is column 0.
			_dayColIndex.Add("Sunday", 0);
			_dayColIndex.Add("Monday", 1);
			_dayColIndex.Add("Tuesday", 2);
			_dayColIndex.Add("Wednesday", 3);
			_dayColIndex.Add("Thursday", 4);
			_dayColIndex.Add("Friday", 5);
			_dayColIndex.Add("Saturday", 6);
			this.Controls.Add(objTextBox);
			// A zero-sized box stays on the control to receive keys; it is enlarged only while a
			// month or year is typed.
			objTextBox.Size = new Size(0, 0);

			this.Click += new System.EventHandler(Calendar_Click);
			objTextBox.KeyDown += new KeyEventHandler(objTextBox_KeyDown);
			this.LostFocus += new EventHandler(Calendar_LostFocus);
			objTextBox.Focus();
			base.OnCreateControl();
		}
		protected override void OnResize(EventArgs e)
		{
			base.OnResize (e);
		}
		protected override void OnPaint(PaintEventArgs pe)
		{
			pe.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			pe.Graphics.FillRectangle(new SolidBrush(_calBackColor), 0, 0, this.Width, this.Height );
			pe.Graphics.DrawRectangle(new Pen(_borderColor, _BorderThick), 0, _BorderThick, this.Width - _BorderThick, this.Height - _BorderThick);
			// Keeps SetSelectedDate and the typed-text commit in CreateCalendar from running while
			// drawing.
			_isloading = true;
			CreateMonthTitle(pe);
			CreateDayTitle(pe);
			CreateCalendar(pe);
			CreateFooter(pe);
			_isloading = false;
			if (_firstPaint)
			{
				_firstPaint = false;
				objTextBox.Focus();
			}
			base.OnPaint(pe);
			// Only a calendar that holds the focus hands it to its hidden box.
			if (this.ContainsFocus)
				objTextBox.Focus();
			_isloading = false;
		}
		protected override void OnGotFocus(EventArgs e)
		{
			// Focus is passed on to the hidden box so the arrow keys and Enter keep reaching its
			// key handler.
			objTextBox.Focus();
			base.OnGotFocus (e);
		}
		protected override void OnMouseMove(MouseEventArgs e)
		{
			if(_monPreImgRec.Contains(new Point(e.X, e.Y)))
			{
				this.Cursor = Cursors.Hand;
				// Pointing at a navigation arrow or the footer date clears this flag, so the click
				// that follows moves the calendar without closing the host form; the click handler,
				// or pointing at a date cell again, sets it back to true.
				_clickOnClose=false;
			}
			else if(_monNextImgRec.Contains(new Point(e.X, e.Y)))
			{
				this.Cursor = Cursors.Hand;
				_clickOnClose=false;
			}
			else if(_yearPreImgRec.Contains(new Point(e.X, e.Y)))
			{
				this.Cursor = Cursors.Hand;
				_clickOnClose=false;
			}
			else if(_yearNextImgRec.Contains(new Point(e.X, e.Y)))
			{
				this.Cursor = Cursors.Hand;
				_clickOnClose=false;
			}
			else if(_TodayRec.Contains(new Point(e.X, e.Y)))
			{
				this.Cursor = Cursors.Hand;
				_clickOnClose=false;
			}
			else
			{
				int iGlobal_X = Cursor.Position.X;
				int iGlobal_Y = Cursor.Position.Y;
				Point CursorClientPoint = this.PointToClient(new Point(iGlobal_X,iGlobal_Y));
				
				int X = 0;
				int Y = _DayTitleHeight + _MonTitleHeight + 1;
				Point PreviousRec = new Point(X, Y);
				Rectangle Container = new Rectangle(PreviousRec, new Size(this.Width, this.Height - Y ));
				if(Container.Contains(CursorClientPoint))
				{
					// Ceiling turns pixel offsets into the 1-based row and column that GetSelDate
					// expects. Example with 25 px cells: X = 60 gives 2.4, so column 3.
					double column = Math.Min(7, Math.Ceiling(CursorClientPoint.X / _calCellWidth));
					double row = Math.Ceiling((CursorClientPoint.Y - Y) / _calCellHeight);
					if (GetSelDate(row, column, false))
					{
						this.Cursor = Cursors.Hand;
						_isValidCalCell = true;
						// Back on a date cell, a click closes the host form again.
						_clickOnClose = true;
						// Tooltip keys use the same "dd-MMM-yyyy" text as AddToolTip, so both
						// sides must keep that format.
						if (_toolTipCol.Contains(_mouseDateTime.ToString("dd-MMM-yyyy")))
						{
							objToolTip.Active = true;
							objToolTip.BackColor = Color.White;
							objToolTip.ForeColor = Color.Maroon;
							objToolTip.SetToolTip(this, _toolTipCol[_mouseDateTime.ToString("dd-MMM-yyyy")].ToString());
						}
						else
							objToolTip.Active = false;
					}
					else
					{
						_isValidCalCell = false;
						this.Cursor = Cursors.IBeam;
					}
				}
				else
				{
					_isValidCalCell = false;
					this.Cursor = Cursors.IBeam;
				}
			}	
			base.OnMouseMove (e);
		}
        DateTime _mouseDateTime;
		#endregion

		#region maintainng common controls
		private void objTextBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Up)
			{
				// A month or year still being typed is committed first, so the arrow moves from
				// the typed date.
				SetTxtDate();
				DateTime dTemp = _selectedDate.AddDays(-7);
				SetSelectedDate(dTemp.Year,dTemp.Month,dTemp.Day);
			}
			else if (e.KeyCode == Keys.Down)
			{
				SetTxtDate();
				DateTime dTemp = _selectedDate.AddDays(7);
				SetSelectedDate(dTemp.Year,dTemp.Month,dTemp.Day);
			}
			else if (e.KeyCode == Keys.Left)
			{
				SetTxtDate();
				DateTime dTemp = _selectedDate.AddDays(-1);
				SetSelectedDate(dTemp.Year,dTemp.Month,dTemp.Day);
			}
			else if (e.KeyCode == Keys.Right)
			{
				SetTxtDate();
				DateTime dTemp = _selectedDate.AddDays(1);
				SetSelectedDate(dTemp.Year,dTemp.Month,dTemp.Day);
			}
			else if (e.KeyCode == Keys.Escape)
			{
				objTextBox.Size = new Size(0, 0);
				objTextBox.Location = new Point(0, 0);
				objTextBox.Focus();
				if (_clickOnClose && _formMode == "F")			// to close the form from being opened twiced after losefocus event
				{
					// Marks the close as a cancel, which the host can read through ClosingModel.
					_closingMode = PLEnums.CloseMode.Exit;
					Form ParentForm = this.FindForm();
					ParentForm.Close();
				}
				else
					_clickOnClose = true;
			}
			else if (e.KeyCode == Keys.Return)
			{
				SetTxtDate();
				if (_clickOnClose && _formMode == "F" && _isValidCalCell)	// to close the form from being opened twiced after losefocus event
				{
					// Unlike Escape, _closingMode is left as it was here.
					Form ParentForm = this.FindForm();
					ParentForm.Close();
				}
				else
					_clickOnClose = true;
			}
		}
		private void Calendar_Click(object sender, System.EventArgs e)
		{
			SelectDate();
			// The host form closes only in "F" mode and only when the click landed on an in-range
			// date cell.
			if (_isValidCalCell && _clickOnClose && _formMode == "F")
			{
				Form ParentForm = this.FindForm();
				ParentForm.Close();
			}
			else
				_clickOnClose = true;
		}
		private void Calendar_LostFocus(object sender, EventArgs e)
		{
			// Hides the edit box when focus leaves, dropping any text not yet committed.
			objTextBox.Size = new Size(0, 0);
			objTextBox.Location = new Point(0, 0);
			this.Refresh();
		}
		#endregion

		#region Common Functions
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
		private void SetAutoCompleteSource()
		{
			objTextBox.AutoCompleteCustomSource.AddRange(
				new string[] { 
					 "January", 
					 "February", 
					 "March", 
					 "April",  
					 "May", 
					 "June", 
					 "July",
					 "August",
					 "September",
					 "October",
					 "November", 
					 "December"}	);
			objTextBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			objTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
		}
		private void SetTxtDate()
		{
			/* = This function is to set from textbox values
				* Retrieves values from textbox only if textbox is visible
				* Verify that text is a month or a year value
				* Retireves the corresponding value from "Month" hash table
			   */
			if (objTextBox.Width > 0)
			{
				try
				{
					// The edit box's width tells the mode: 0 means nothing is being typed, the
					// month title width means a month name, any other width a year.
					if (objTextBox.Width == _monthTxtWidth)
					{
						// Upper-casing lets any spelling of a month name hit the upper-case keys
						// added in AddMonths.
						string strText = objTextBox.Text.Trim().ToUpper();
						if (strText != "")
						{
							object obj = _months[strText];
							if (obj != null)
							{
								SetSelectedDate(_selectedDate.Year, Convert.ToInt32(obj), _selectedDate.Day);
								objTextBox.Size = new Size(0, 0);
								objTextBox.Focus();
							}
						}
						_isValidCalCell = false;
					}
					else
					{
						string strText = objTextBox.Text.Trim().ToUpper();
						if (strText != "")
						{
							// Text that is not a number throws here and is swallowed by the catch
							// below, so the box stays open and the date is unchanged.
							SetSelectedDate(Convert.ToInt32(strText), _selectedDate.Month, _selectedDate.Day);
							objTextBox.Size = new Size(0, 0);
							objTextBox.Focus();
						}
						_isValidCalCell = false;
					}
				}
				catch
				{}
			}
		}
		private void SelectDate()
		{
			/* = This function is mostly based on Calendar's mouseclick event
				* Validate the value selectd by mouseclick based on max.date, min.date, and numeric values
				* If the value is right and is with in the calender border then event is captured
				* and found value is set the selected date
			   */
			bool IsCaptured = false;
			int iGlobal_X = Cursor.Position.X;
			int iGlobal_Y = Cursor.Position.Y;
			Point CursorClientPoint = this.PointToClient(new Point(iGlobal_X, iGlobal_Y));

			int X = 0;
			int Y = _DayTitleHeight + _MonTitleHeight + 1;
			Point PreviousRec = new Point(X, Y);
			// Leaves out the footer so a click there can reach the current-date check further
			// down.
			Rectangle Container = new Rectangle(PreviousRec, new Size(this.Width, this.Height - Y  - _FooterHeight));
			if(Container.Contains(CursorClientPoint))
			{
				double column = Math.Min(7, Math.Ceiling(CursorClientPoint.X / _calCellWidth));
				double row = Math.Ceiling((CursorClientPoint.Y - Y) / _calCellHeight);
				if(GetSelDate(row, column, true))
					IsCaptured = true;
			}
			if(!IsCaptured)
			{
				// Centres the edit box on the title's middle; the same point is both the hit box
				// and where the box is placed.
				int Selectedytheight = _MonTitleHeight/2 - objTextBox.Height/2;
				PreviousRec = new Point(_imageLeftMargin + _imageWidth, Selectedytheight);
				Container = new Rectangle(PreviousRec, new Size(_monthTxtWidth, _MonTitleHeight));
				if(Container.Contains(CursorClientPoint))
				{
					objTextBox.Size = new Size(_monthTxtWidth, _MonTitleHeight);
					objTextBox.Location = PreviousRec;
					objTextBox.TextAlign = HorizontalAlignment.Center;
					objTextBox.Text = _months[_selectedDate.Month].ToString();
					objTextBox.SelectAll();
					IsCaptured = true;
				}
			}
			if(!IsCaptured)
			{
				int Selectedytheight = _MonTitleHeight/2 - objTextBox.Height/2;
				PreviousRec = new Point(_yearTxtLeft, Selectedytheight);
				Container = new Rectangle(PreviousRec, new Size(_yearTxtWidth, _MonTitleHeight));
				if(Container.Contains(CursorClientPoint))
				{
					objTextBox.Size = new Size(_yearTxtWidth, _MonTitleHeight);
					objTextBox.Location = PreviousRec;
					objTextBox.TextAlign = HorizontalAlignment.Center;
					objTextBox.Text = _selectedDate.Year.ToString();
					objTextBox.SelectAll();
					IsCaptured = true;
				}
			}
			if(!IsCaptured)
			{
				if(_monPreImgRec.Contains(CursorClientPoint))
				{
					SetTxtDate();
					DateTime tempDate = _selectedDate.AddMonths(-1);
					SetSelectedDate(tempDate.Year, tempDate.Month, tempDate.Day);
				}
			}
			if(!IsCaptured)
			{
				if(_monNextImgRec.Contains(CursorClientPoint))
				{
					SetTxtDate();
					DateTime tempDate = _selectedDate.AddMonths(1);
					SetSelectedDate(tempDate.Year, tempDate.Month, tempDate.Day);
				}
			}
			if(!IsCaptured)
			{
				if(_yearPreImgRec.Contains(CursorClientPoint))
				{
					SetTxtDate();
					DateTime tempDate = _selectedDate.AddYears(-1);
					SetSelectedDate(tempDate.Year, tempDate.Month, tempDate.Day);
				}
			}
			if(!IsCaptured)
			{
				if(_yearNextImgRec.Contains(CursorClientPoint))
				{
					SetTxtDate();
					DateTime tempDate = _selectedDate.AddYears(1);
					SetSelectedDate(tempDate.Year, tempDate.Month, tempDate.Day);
				}
			}
			if(!IsCaptured)
			{
				if(_TodayRec.Contains(CursorClientPoint))
				{
					SetTxtDate();
                    DateTime tempDate = DateTime.Now;
					SetSelectedDate(tempDate.Year, tempDate.Month, tempDate.Day);
				}
			}
		}
		/// <summary>
		/// Maps a 1-based row and column of the date grid to a day of the shown month. With
		/// setSelectedDate false it only tests the cell, through IsValidDate, which also records
		/// the hovered date in _mouseDateTime; with true it moves the selection there when the day
		/// is in range.
		/// </summary>
		private bool GetSelDate(double rowNumber, double columnNumber, bool setSelectedDate)
		{
			/* = This function is used to set the selected date. 
				* Computes the values based on caledar rows, columns and selected date
				* The computation is based on first day of the month using "Day Of Week" function
				* Also to know the start day of the month Day Col.Index hash table is used to get the starting column
				*/
			double day = rowNumber * 7;
			// row*7 - (7 - column) is the cell's running number counted from the top left, and
			// taking away the column of the 1st gives the day. Example: a month whose 1st is a
			// Wednesday (column 3), row 2, column 1: 14 - 6 - 3 = 5, so the first Sunday is the
			// 5th.
			day -= (7 - columnNumber);
			string firstDayName = new DateTime(_selectedDate.Year, _selectedDate.Month, 1).DayOfWeek.ToString();
			int firstColumn = Convert.ToInt32(_dayColIndex[firstDayName]);
			day -= firstColumn;
			// Zero or less means a leading cell that belongs to the previous month. Days past the
			// month's end get through here and are rejected by IsValidDate instead.
			if (day > 0)
			{
				if (setSelectedDate)
				{
					if(IsValidDate(Convert.ToInt32(day)))
						SetSelectedDate(_selectedDate.Year, _selectedDate.Month, Convert.ToInt32(day));
				}
				else
					return IsValidDate(day);
			}
			else
				return false;
			return true;
		}

		#region Paint Functions
		private void CreateMonthTitle(PaintEventArgs pe)
		{
			/* = This function is to Draw month title which is gradient
				* 1.Get the month string and calculate the month txt width to diplay the title
				* 2. Draw arrows infront of month and area of the arrow is captured in Rectangle 
				* 3. Draw year string after 'previous year' arrow
				* 4. Captures the arrow area in Rectangle
				*/
			#region Get Month
			Rectangle tempRec = new Rectangle(0, 0, this.Width, _MonTitleHeight);
			LinearGradientBrush tempBrush = new LinearGradientBrush(tempRec, _MonTitleBackColor, _MonGradientColor, 90);
			pe.Graphics.FillRectangle(tempBrush, tempRec);

			Image imgNext = PLRes.next;
			Image imgPrev = PLRes.prev;
			int X = _imageLeftMargin;
			_imageHeight = imgNext.Height;
			_imageWidth = imgNext.Width;
			int Y = _MonTitleHeight / 2 - _imageHeight / 2;
			pe.Graphics.DrawImage(imgPrev, new Point(X, Y));
			// The hit rectangles are rebuilt on every paint because they depend on the control's
			// width and the measured year width.
			_monPreImgRec = new Rectangle(new Point(X, Y), new Size(_imageWidth, _imageHeight));
			X += _imageWidth;

			string strMonth = _months[_selectedDate.Month].ToString();
			float MonWidth = 70;
			_monthTxtWidth = Convert.ToInt32(MonWidth);
			RectangleF textRec = new RectangleF(X, 0, MonWidth, _MonTitleHeight);
			StringFormat sTemp = new StringFormat();
			sTemp.Alignment = StringAlignment.Center; sTemp.LineAlignment = StringAlignment.Center;

			pe.Graphics.DrawString(strMonth, _MonTitleFont, new SolidBrush(_MonTitleForeColor), textRec, sTemp);
			X += Convert.ToInt32(MonWidth);

			pe.Graphics.DrawImage(imgNext, new Point(X, Y));
			_monNextImgRec = new Rectangle(new Point(X, Y), new Size(_imageWidth, _imageHeight));
			#endregion

			#region Get Year
			X = this.Width - 4 - _imageWidth;
			pe.Graphics.DrawImage(imgNext, new Point(X, Y));
			_yearNextImgRec = new Rectangle(new Point(X, Y), new Size(_imageWidth, _imageHeight));

			string strYear = _selectedDate.Year.ToString();
			// The extra pixel keeps the year text from being clipped; this width also tells the
			// year edit box apart from the 70 px month box.
			float tempWidth = pe.Graphics.MeasureString(strYear, _MonTitleFont).Width + 1;
			_yearTxtWidth = Convert.ToInt32(tempWidth);
			X -= Convert.ToInt32(tempWidth);
			_yearTxtLeft = X;

			textRec = new RectangleF(X, 0, tempWidth, _MonTitleHeight);
			sTemp = new StringFormat();
			sTemp.Alignment = StringAlignment.Center; sTemp.LineAlignment = StringAlignment.Center;
			pe.Graphics.DrawString(strYear, _MonTitleFont, new SolidBrush(_MonTitleForeColor), textRec, sTemp);

			X -= _imageWidth;
			pe.Graphics.DrawImage(imgPrev, new Point(X, Y));
			_yearPreImgRec = new Rectangle(new Point(X, Y), new Size(_imageWidth, _imageHeight));

			pe.Graphics.DrawLine(new Pen(_borderColor, _BorderThick), 0, 0, this.Width, 0);
			pe.Graphics.DrawLine(new Pen(_borderColor, _BorderThick), 0, 0, 0, _MonTitleHeight);
			pe.Graphics.DrawLine(new Pen(_borderColor, _BorderThick), this.Width - 1, 0, this.Width - 1, _MonTitleHeight);

			imgNext.Dispose();
			imgPrev.Dispose();
			sTemp.Dispose();
			#endregion
		}
		private void CreateDayTitle(PaintEventArgs pe)
		{
			/* = this function is to create day title
				* Draws the day titles
				* Draws the border between day titles and date
				*/
			float fWidth = 0;
			string[] tempStr = new string[] { "S", "M", "T", "W", "T", "F", "S" };
			float TempCellWidth = this.Width / 7;
			for (int i = 0; i <= 6; i++)
			{
				RectangleF tempRec = new RectangleF(fWidth, _MonTitleHeight, TempCellWidth, _DayTitleHeight);
				string strTemp = tempStr[i];
				StringFormat sTemp = new StringFormat();
				sTemp.Alignment = StringAlignment.Center; sTemp.LineAlignment = StringAlignment.Center;
				// The first column is always drawn in the weekend colour, whatever WeekEndDay is
				// set to.
				if (i == 0)
					pe.Graphics.DrawString(strTemp, _DayTitleFont, new SolidBrush(_WeekEndForeColor), tempRec, sTemp);
				else
					pe.Graphics.DrawString(strTemp, _DayTitleFont, new SolidBrush(_DayTitleForeColor), tempRec, sTemp);
				fWidth += TempCellWidth;
				sTemp.Dispose();
			}
			pe.Graphics.DrawLine(new Pen(_borderColor, 1), 0, _DayTitleHeight + _MonTitleHeight, this.Width, _DayTitleHeight + _MonTitleHeight);
		}
		private void CreateCalendar(PaintEventArgs pe)
		{
			/* = This function is to create calendar's date
				* Based on the start day of the month from hashtable "Day ColIndex" the month dates are displayed
				* The color of the date text is based on if the date is selected date, selected date cells, week off days
				*/
			if(!_isloading)
				SetTxtDate();
			int Currentmonth = _selectedDate.Month;
			DateTime currDate = new DateTime(_selectedDate.Year, _selectedDate.Month, 1);
			string firstDayName = currDate.DayOfWeek.ToString();
			// Moves the start back to the Sunday column, so the first cell shows trailing days of
			// the previous month. Example: a 1st on Wednesday starts the grid 3 days earlier.
			int offset = 0 - Utils.CnvToInt(_dayColIndex[firstDayName]);
			// Stepping back from DateTime.MinValue would throw, so the offset is skipped there.
			if (currDate != DateTime.MinValue)
				currDate = currDate.AddDays( offset);
			float x = _BorderThick;
			float y = _MonTitleHeight + _DayTitleHeight + 1;
			// Six equal rows share what the titles and footer leave. Example at the default
			// 180x166: y = 25 + 22 + 1 = 48, so (166 - 48 - 25) / 6 = 15.5 px per row.
			_calCellHeight = (this.Height - y - _FooterHeight) / (6);
			// Whole-number division: a width of 180 gives 25 px cells, leaving 5 px on the right
			// outside every column. The same width is used to turn mouse X into a column.
			_calCellWidth = this.Width / 7;

			#region loop to draw the dates
			// Six rows of seven always hold any month: at most 6 leading cells plus 31 days is 37
			// of the 42 cells.
			for (int j = 0; j < 6; j++)
			{
				for (int i = 0; i < 7; i++)
				{
					Font strFont = _DayTextFont;
					Brush brushTemp = new SolidBrush(_DayTextForeColor);
					RectangleF tempRec = new RectangleF(x, y, _calCellWidth, _calCellHeight);
					string strTemp = currDate.Day.ToString();
					StringFormat sTemp = new StringFormat();
					sTemp.Alignment = StringAlignment.Center; sTemp.LineAlignment = StringAlignment.Center;
					
					if(currDate > _maxDate || currDate < _minDate)
						strFont = new Font(_DayTextFont.FontFamily, _DayTextFont.Size, FontStyle.Strikeout);
					// The enum's numeric value is compared with the column index, so each value
					// must equal the column it names, 0 being Sunday as in _dayColIndex.
					if (i == Convert.ToInt32(_weekEndDay))
						pe.Graphics.FillRectangle(new SolidBrush(_WeekEndBackColor), tempRec);
					// Equality includes the time of day, so only a date with no time part, as
					// SetSelectedDate stores, matches a cell.
					if(currDate == _selectedDate)
					{
						pe.Graphics.DrawRectangle(new Pen(_SelDateBackColor), x, y, _calCellWidth, _calCellHeight);
						brushTemp = new SolidBrush(_SelDateForeColor);
						strFont = _SelectedCellFont;
					}
					// Drawn after the weekend fill so marked dates cover it. Its fore colour is
					// used only for in-month days outside the weekend column; trailing and weekend
					// days keep their own colours.
					if(_SelectedCellCol.Contains(currDate.ToString("dd-MMM-yyyy")))
					{
						pe.Graphics.FillRectangle(new SolidBrush(_SelCellBackColor), tempRec);
						brushTemp = new SolidBrush(_SelCellForeColor);
					}
					
					// With trailing dates turned off, cells outside the current month stay blank
					// but still take part in hit testing.
					if(_trailingReqd)
					{
						if(Currentmonth != currDate.Month)
							pe.Graphics.DrawString(strTemp, strFont , new SolidBrush(_trailingForeColor), tempRec, sTemp);
						else if(i == Convert.ToInt32(_weekEndDay))
							pe.Graphics.DrawString(strTemp, strFont , new SolidBrush(_WeekEndForeColor), tempRec, sTemp);
						else
							pe.Graphics.DrawString(strTemp, strFont , brushTemp, tempRec, sTemp);
					}
					else
					{
						if (!_trailingReqd && Currentmonth == currDate.Month)
						{
							if (i == Convert.ToInt32(_weekEndDay))
								pe.Graphics.DrawString(strTemp, strFont, new SolidBrush(_WeekEndForeColor), tempRec, sTemp);
							else
								pe.Graphics.DrawString(strTemp, strFont, brushTemp, tempRec, sTemp);
						}
					}
					x += _calCellWidth;
					currDate = currDate.AddDays(1);
				}
				y += _calCellHeight;
				x = _BorderThick;
			}
			#endregion
		}
		private void CreateFooter(PaintEventArgs pe)
		{
			/* =This function is to Drw the Footer while will shows the current date
				* Draws the surrounting border
				* Caculates the current datestring and draws the date in the footer
				* Stores the Rectangle value to "_TodayRec" while uses for to capture the mouseclcik event.
				*/
			Rectangle recTemp = new Rectangle(0, this.Height - _FooterHeight, this.Width, _FooterHeight);
			pe.Graphics.DrawRectangle(new Pen(_FooterBackColor), recTemp);

			LinearGradientBrush tempBrush = new LinearGradientBrush(recTemp, _MonTitleBackColor, _MonGradientColor, 90);
			pe.Graphics.FillRectangle(tempBrush, recTemp);

			pe.Graphics.DrawLine(new Pen(_borderColor, _BorderThick), 0, this.Height - _FooterHeight, 0, this.Height);
			pe.Graphics.DrawLine(new Pen(_borderColor, _BorderThick), 0, this.Height - 1, this.Width, this.Height - 1);
			pe.Graphics.DrawLine(new Pen(_borderColor, _BorderThick), this.Width - 1, this.Height - _FooterHeight, this.Width - 1, this.Height);

			string strCurrDate = "Current Date : " + DateTime.Now.ToString("dd-MMM-yyyy");
			float CurrDateWidth = pe.Graphics.MeasureString(strCurrDate, _FooterFont).Width;
			int x = Convert.ToInt32((this.Width - CurrDateWidth) / 2);
			recTemp = new Rectangle(x, this.Height - _FooterHeight, Convert.ToInt32(CurrDateWidth) + 1, _FooterHeight);
			_TodayRec = recTemp;
			StringFormat sTemp = new StringFormat();
			sTemp.Alignment = StringAlignment.Center; sTemp.LineAlignment = StringAlignment.Center;
			pe.Graphics.DrawString(strCurrDate, _FooterFont, new SolidBrush(_FooterForeColor), (RectangleF)recTemp, sTemp);
		}
		#endregion

		/// <summary>
		/// The only path that changes the selection with range checks, a repaint and the
		/// CalendarSelectedDateChange event. The day is first cut to the month's last day, so
		/// moving from 31 March to February lands on the 28th or 29th.
		/// </summary>
		private void SetSelectedDate(int Year, int month, int day)
		{
			/* = Application set selected date or redraw the calendar
				* Based on year, month and day if it is out of date border it corrects to maximum date or mind date. 
				*/
			try
			{
				// Blocks nested calls while a date is set; OnPaint also clears this flag at the
				// end of every paint.
				if (!_isloading)
				{
					_isloading = true;
					int LastDay = GetLastDay(new DateTime(Year, month, 1));
					if (LastDay < day)
						day = LastDay;
					DateTime tempDate = new DateTime(Year, month, day);
					if (tempDate >= _minDate && tempDate <= _maxDate)
					{
						_selectedDate = tempDate;
						this.Refresh();
						_isValidCalCell = true;
						if(CalendarSelectedDateChange != null)
							CalendarSelectedDateChange(this, EventArgs.Empty);
					}
					else if (tempDate.Month != _selectedDate.Month && _minDate.Month != _selectedDate.Month && tempDate < _minDate)
					{
						// Out of range, the date snaps to the limit only when the move leaves the
						// current month and that month is not the limit's own month; only month
						// numbers are compared. Example: min 10 Jan 2020, selected 5 Feb 2020,
						// previous month gives 5 Jan, which snaps to 10 Jan. Any other
						// out-of-range move just repaints and keeps the date.
						_selectedDate = _minDate;
						this.Refresh();
						_isValidCalCell = true;
						if(CalendarSelectedDateChange != null)
							CalendarSelectedDateChange(this, EventArgs.Empty);
					}
					else if (tempDate.Month != _selectedDate.Month && _maxDate.Month != _selectedDate.Month && tempDate > _maxDate)
					{
						_selectedDate = _maxDate;
						this.Refresh();
						_isValidCalCell = true;
						if(CalendarSelectedDateChange != null)
							CalendarSelectedDateChange(this, EventArgs.Empty);
					}
					else
						this.Refresh();
					_isloading = false;
				}
			}
			catch
			{
				// A date out of range or a throwing handler must not leave later moves blocked.
				_isloading = false;
			}
		}
		private bool IsValidDate(double date)
		{
			/* = Checks if the the date is out of maximum and minimum date
				* Else captures the date in "_mouseDateTime" which is used for tooltp
				*/
			try
			{
				// A day beyond the month's end throws here and counts as not valid.
				DateTime tempDate = new DateTime(_selectedDate.Year, _selectedDate.Month, Convert.ToInt32(date));
				if (tempDate > _maxDate || tempDate < MinDate)
				{
					// Year 1 marks "no valid date under the mouse"; no tooltip key can match it.
					_mouseDateTime = new DateTime(1, 1, 1);
					return false;
				}
				else
					_mouseDateTime = tempDate;
			}
			catch
			{
				return false;
			}
			return true;
		}
		/// <summary>
		/// Goes to the same day of the next month and steps back by that day count, landing on this
		/// month's last day. Example: 1 Feb 2024 becomes 1 Mar 2024, minus 1 day is 29 Feb, so 29.
		/// </summary>
		private int GetLastDay(DateTime selDate)
		{
			selDate = selDate.AddMonths(1);
			return selDate.AddDays(-selDate.Day).Day;
		}
		private void AddMonths()
		{
			// Number-to-name keys feed the title; name-to-number keys feed typed input. Integer
			// and string keys never clash in a Hashtable.
			_months.Add(1, "January");
			_months.Add(2, "February");
			_months.Add(3, "March");
			_months.Add(4, "April");
			_months.Add(5, "May");
			_months.Add(6, "June");
			_months.Add(7, "July");
			_months.Add(8, "August");
			_months.Add(9, "September");
			_months.Add(10, "October");
			_months.Add(11, "November");
			_months.Add(12, "December");
			_months.Add("January", 1);
			_months.Add("February", 2);
			_months.Add("March", 3);
			_months.Add("April", 4);
			_months.Add("May", 5);
			_months.Add("June", 6);
			_months.Add("July", 7);
			_months.Add("August", 8);
			_months.Add("September", 9);
			_months.Add("October", 10);
			_months.Add("November", 11);
			_months.Add("December", 12);
			_months.Add("JANUARY",1);
			_months.Add("FEBRUARY",2);
			_months.Add("MARCH",3);
			_months.Add("APRIL",4);
			_months.Add("MAY",5);
			_months.Add("JUNE",6);
			_months.Add("JULY",7);
			_months.Add("AUGUST",8);
			_months.Add("SEPTEMBER",9);
			_months.Add("OCTOBER",10);
			_months.Add("NOVEMBER",11);
			_months.Add("DECEMBER",12);
		}
		public void AddToolTip(DateTime date, string CalToolTip)
		{
			// A date that already has a tooltip gets its text replaced.
			string tempDate = date.ToString("dd-MMM-yyyy");
			if (_toolTipCol.Contains(tempDate))
				_toolTipCol[tempDate] = CalToolTip;
			else
				_toolTipCol.Add(tempDate, CalToolTip);
		}
		public void AddSelectCells(DateTime date)
		{
			string tempDate = date.ToString("dd-MMM-yyyy");
			// Each date is kept once; adding it again does nothing.
			if (!_SelectedCellCol.Contains(tempDate))
				_SelectedCellCol.Add(tempDate, tempDate);
		}
		#endregion

		#region Description
		#endregion

		#region Custom Properities
		#region Base Class Properties - overridden to characterise
		#endregion

		#region	Newly added properties
		/// <summary>Gets/Sets the background color of the calendar</summary>
		[Category("DORLETIXAdds"), Browsable(true)]
		public override Color BackColor
		{
			get{return base.BackColor;}
			set
			{
				base.BackColor = value;
				_calBackColor = value;
				this.Refresh();
			}
		}
		/// <summary>Gets/Sets the background color of week ends in the calendar</summary>
		[Category("DORLETIXAdds"), Browsable(true)]
		public Color WeekEndBackColor
		{
			get{return _WeekEndBackColor;}
			set
			{
				_WeekEndBackColor= value;
				this.Refresh();
			}
		}
		/// <summary>gets/sets the font properties of the date day</summary>
		[Category("DORLETIXAdds"), Browsable(true)]
		public override Font Font
		{
			get{return base.Font;}
			set
			{
				base.Font = value;
				_DayTextFont = value;
				this.Refresh();
			}
		}
		/// <summary>gets/sets the BorderColor</summary>
		[Category("DORLETIXAdds"), Browsable(true)]
		[DefaultValue(typeof(Color), "101, 147, 207")]
		public Color BorderColor
		{
			get{return _borderColor;}
			set
			{
				_borderColor = value;
				this.Refresh();
			}
		}
		/// <summary>gets/sets Selected Date during creation</summary>
		[Category("DORLETIXAdds"), Browsable(true)]
		public DateTime SelectedDate
		{
			get{return _selectedDate;}
			set
			{
				// Goes through SetSelectedDate, so the day is cut to the month's end and the range
				// check applies.
				SetSelectedDate(value.Year, value.Month, value.Day);
				this.Refresh();
			}
		}
		/// <summary>gets/sets max. date for the calendar to navigate</summary>
		[Category("DORLETIXAdds"), Browsable(true)]
		public DateTime MaxDate
		{
			get{return _maxDate;}
			set
			{
				// Setting a limit neither repaints nor moves a selection that is already outside
				// it.
				_maxDate = value;
			}
		}
		/// <summary> gets/sets min date of the calendar</summary>
		[Category("DORLETIXAdds"), Browsable(true)]
		public DateTime MinDate
		{
			get{return _minDate;}
			set
			{
				_minDate = value;
			}
		}
		/// <summary>gets/sets the dates-color which are in trailing mode or not of the current month</summary>
		[Category("DORLETIXAdds"), Browsable(true)]
		[DefaultValue(typeof(Color), "DarkGray")]
		public Color TrailingForeColor
		{
			get{return _trailingForeColor;}
			set
			{
				_trailingForeColor = value;
				this.Refresh();
			}
		}
		/// <summary>gets/sets the week end days color</summary>
		[Category("DORLETIXAdds"), Browsable(true)]
		public Color WeekEndForeColor
		{
			get{return _WeekEndForeColor;}
			set
			{
				_WeekEndForeColor = value;
				this.Refresh();
			}
		}
		/// <summary>gets/sets title backcolor</summary>
		[Category("DORLETIXAdds"), Browsable(true)]
		[DefaultValue(typeof(Color), "226, 239, 255")]
		public Color TitleBackColor
		{
			get{return _MonTitleBackColor;}
			set
			{
				_MonTitleBackColor = value;
				this.Refresh();
			}
		}
		/// <summary>gets/sets Title gradient color</summary>
		[Category("DORLETIXAdds"), Browsable(true)]
		[DefaultValue(typeof(Color), "176, 210, 255")]
		public Color TitleGradientColor
		{
			get{return _MonGradientColor;}
			set
			{
				_MonGradientColor = value;
				this.Refresh();
			}
		}
		/// <summary>gets/sets title fontcolor</summary>
		[Category("DORLETIXAdds"), Browsable(true)]
		[DefaultValue(typeof(Color), "Black")]
		public Color TitleForeColor
		{
			get{return _MonTitleForeColor;}
			set
			{
				_MonTitleForeColor = value;
				this.Refresh();
			}
		}
		/// <summary>gets/sets title Font properties</summary>
		[Category("DORLETIXAdds"), Browsable(true)]
		public Font TitleFont
		{
			get{return _MonTitleFont;}
			set
			{
				_MonTitleFont = value;
				this.Refresh();
			}
		}
		/// <summary>gets/sets hte back color of selected dates c</summary>
		[Category("DORLETIXAdds"), Browsable(true)]
		public Color SelectedCellBackColor
		{
			get{return _SelDateBackColor;}
			set
			{
				_SelDateBackColor = value;
				this.Refresh();
			}
		}
		/// <summary>gets/sets the foreColor of the selected dates</summary>
		[Category("DORLETIXAdds"), Browsable(true)]
		[DefaultValue(typeof(Color), "Black")]
		public Color SelectedCellForeColor
		{
			get{return _SelDateForeColor;}
			set
			{
				_SelDateForeColor = value;
				this.Refresh();
			}
		}
		/// <summary>gets/sets the fonts properties of the selected dates</summary>
		[Category("DORLETIXAdds"), Browsable(true)]
		public Font SelectedCellFont
		{
			get{return _SelectedCellFont;}
			set
			{
				_SelectedCellFont = value;
				this.Refresh();
			}
		}
		/// <summary>gets/sets the forecolor of the dates which are neither of selected dates nor weekend off dates..</summary>
		[Category("DORLETIXAdds"), Browsable(true)]
		[DefaultValue(typeof(Color), "Black")]
		public Color NormalCellForeColor
		{
			get{return _DayTextForeColor;}
			set
			{
				_DayTextForeColor = value;
				this.Refresh();
			}
		} 
		[Category("DORLETIXAdds"), Browsable(true)]
		public bool ExitButtonReqd
		{
			get{return _exitButtonReqd;}
			set
			{
				_exitButtonReqd = value;
				this.Refresh();
			}
		}
		/// <summary>gets/sets days forecolor</summary>
		[Category("DORLETIXAdds"), Browsable(true)]
		public Color DayTitleForeColor
		{
			get{return _DayTitleForeColor;}
			set
			{
				_DayTitleForeColor = value;	
				this.Refresh();
			}
		}
		/// <summary>gets/sets days fontproperties</summary>
		[Category("DORLETIX"), Browsable(true)]
		public Font DayTitleFont
		{
			get{return _DayTitleFont;}
			set
			{
				_DayTitleFont = value;
				this.Refresh();
			}
		}
		/// <summary>gets/sets whether to dispaly trailing dates or not</summary>
		[Category("DORLETIXAdds"), Browsable(true)]
		public bool TrailingReqd
		{
			get{return _trailingReqd;}
			set{_trailingReqd = value;}
		}
		/// <summary>gets/sets whether to close the calendar or not, when claedner is created from a different form </summary>
		[Category("DORLETIXAdds"), Browsable(true)]
		public bool ClickOnClose
		{
			get{return _clickOnClose;}
			set{_clickOnClose = value;}
		}
		[Category("DORLETIXAdds"), Browsable(true)]
		public PLEnums.CloseMode ClosingModel
		{
			// Set to Exit only when Escape closes the host form.
			get{return _closingMode;}
		}
		/// <summary>gets/sets which day of the week is treated to be weekend off day</summary>
		[Category("DORLETIXAdds"), Browsable(true)]
		public PLEnums.Days WeekEndDay
		{
			get{return _weekEndDay;}
			set
			{
				_weekEndDay = value;
				this.Refresh();
			}
		}

		#endregion

		#region DORLETIX Properties
		[Category("DORLETIX"), Browsable(false), DefaultValue(false)]
		/// <summary> gest/sets whether the value for the control is must or not...</summary>
		public bool IsMandatory
		{
			get{return _isMandatory;}
			set{_isMandatory = value;}
		}
		[Category("DORLETIX"), Browsable(false), DefaultValue(true)]
		/// <summary>gets IsValidOutput</summary>
		public bool IsValidOutPut
		{
			get{return _isValidOutPut;}
		}
		[Category("DORLETIX"), Browsable(true), DefaultValue(true)]
		/// <summary> gets/sets shortcuts like alt+up, alt+down, shift+f5 etc...</summary>
		public bool SmartTab
		{
			get{return _smartTab;}
			set{_smartTab = value;}
		}
		[Category("DORLETIX"), DefaultValue(true)]
		/// <summary>gest/sets whether the data entered by user is to be saved</summary>
		public bool SavingRequired
		{
			get{return _savingRequired;}
			set{_savingRequired = value;}
		}
		[Category("DORLETIX"), DefaultValue(true)]
		/// <summary>gest/sets whether the data entered by user is to be cleared</summary>
		public bool ClearingRequired
		{
			get{return _clearingRequired;}
			set{_clearingRequired = value;}
		}
		[Category("DORLETIX"), Browsable(false), DefaultValue(false)]
		/// <summary>gets IsValueChanged</summary>
		public bool ValueChanged
		{
			get{return _valueChanged;}
			set{_valueChanged = value;}
		}
		[Category("DORLETIX"), Browsable(false), DefaultValue("")]
		/// <summary>set/get error message</summary>
		public string ErrorMessage
		{
			get{return _errorMessage;}
			set{_errorMessage = value;}
		}
		[Category("DORLETIX"), Browsable(false), DefaultValue(typeof(DateTime), "Now")]
		/// <summary>gets/sets the date string</summary>
		public string ControlValue
		{
			get{return _selectedDate.ToString("dd-MMM-yyyy");}
			// Sets the field directly: no range check and no CalendarSelectedDateChange event.
			// It repaints, so a date loaded through DataSource shows at once.
			set{_selectedDate = Utils.CnvToDate(value); this.Refresh();}
		}
		[Category("DORLETIX"), Browsable(true), DefaultValue("")]
		/// <summary>gets/sets the name of a stored Procedure parameter related to which this control is configured </summary>
		public string SpParameter
		{
			get{return _spParameter;}
			set{_spParameter = value;}
		}
		[Category("DORLETIX"), Browsable(true), DefaultValue(typeof(DateTime), "Now")]
		/// <summary> gets/sets the controls value to be displayed when cleared</summary>
		public string DefaultValue
		{
			get{return Utils.CnvToDate(_defaultValue).ToString("dd-MMM-yyyy");}
			// Stored already formatted as "dd-MMM-yyyy", the same format ControlValue returns.
			set{_defaultValue = Utils.CnvToDate(value).ToString("dd-MMM-yyyy");}
		}
		[Category("DORLETIX"), Browsable(true), DefaultValue(true)]
		/// <summary> gets/sets whether this control's font is gobally set or not</summary>
		public bool UseGlobalFont
		{
			get{return _useGlobalFont;}
			set{_useGlobalFont = value;}
		}
		[Category("DORLETIX"), Browsable(true), DefaultValue(true)]
		/// <summary> gets/sets whether this control's forecolor is gobally set or not</summary>
		public bool UseGlobalForeColor
		{
			get{return _useGlobalForeColor;}
			set{_useGlobalForeColor = value;}
		}
		[Category("DORLETIX"), Browsable(true), DefaultValue(true)]
		/// <summary> gets/sets whether this control's default settings is gobally set or not</summary>
		public bool UseGlobalSettings
		{
			get{return _useGlobalSettings;}
			set{_useGlobalSettings =value;}
		}
		[Category("DORLETIX"), Browsable(true), DefaultValue("Default")]
		/// <summary> gets/sets the theme of this control</summary>
		public string Themes
		{
			get{return _themes;}
			set{_themes =value;}
		}
		[Category("DORLETIX"), Browsable(true), DefaultValue("")]
		public string HelpUrl
		{
			get{return _helpUrl;}
			set{_helpUrl = value;}
		}
		[Category("DORLETIX")]
		public string Tooltip
		{
			get{return _tooltip;}
			set{_tooltip = value;}
		}
		#endregion

		#endregion

		#region Custom Events
		public event EventHandler CalendarSelectedDateChange;
		#endregion

		#region Common Functions
		public void GlobalSettings()
		{}
		public void ClearControl(bool ClearingRequired)
		{
			if(ClearingRequired)	SelectedDate = Utils.CnvToDate(_defaultValue);
			_valueChanged = false;
		}
		public void ClearControl(bool ClearingRequired, string DefaultText)
		{
			if(ClearingRequired) SelectedDate = Utils.CnvToDate(DefaultText);
			_valueChanged = false;
		}
		#endregion
	}
}
