/*
 * Extends the Windows Forms DataGridView so that a form can treat the whole grid as one value.
 * ControlValue reads the rows out as an XML string, and setting it loads an XML string into a
 * DataTable that becomes the DataSource. IsValidOutPut checks mandatory columns cell by cell. When
 * the control is created it applies the shared font and colour and builds a one-item Delete Row
 * context menu. Each time a cell editor appears, handlers are attached to it that reformat numeric
 * and date text, raise the grid's own focus and selection events, and flag the owning MasterForm
 * as changed.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.ComponentModel.Design;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.IO;
using System.Security.Permissions;
using PLEnums;
using DORLETIX;

namespace GarvaVan
{
    /// <summary>
    /// Validation and XML export cast every column to IGridViewCols, so every column added to this
    /// grid must implement that interface or those paths throw.
    /// </summary>
    public class DataGridViewPL : DataGridView, IPLCom, IPLComProp
    {

        #region Class Variables
        #region Declarations

        /// <summary>
        /// The menu and its single item are created with the control, but they are filled and
        /// attached only by createContextMenu. With ReqdContextMenu false the grid therefore has no
        /// menu.
        /// </summary>
        ContextMenuStrip ShowMenu = new ContextMenuStrip();
        ToolStripMenuItem DeleteRow = new ToolStripMenuItem();

        private IContainer components = null;
        /// <summary>
        /// Controls the past and future date checks in FormatDate. It starts as None, and with None
        /// neither the rejection branches nor the year-shift branches run.
        /// </summary>
        private DateOption _dtOpt = DateOption.None;

        /// <summary>
        /// Read once in OnCreateControl, so changing it after the control is created does not add
        /// or remove the menu.
        /// </summary>
        private bool _reqdContextMenu = true;

        private int _rowIndex = 0;
        private int _colIndex = 0;


        #region Common DORLETIX Variables
        private bool _isMandatory = true;
        private bool _isValidOutPut = true;
        private bool _smartTab = true;
        private bool _savingRequired = true;
        private bool _clearingRequired = true;
        private bool _valueChanged = false;
        /// <summary>
        /// Default text for an empty grid. ValueChangedProp does not use it, and ValidateData
        /// overwrites it with the failing column's own ErrorMessage.
        /// </summary>
        private string _errorMessage = "Please Enter At-least One Record";
        #endregion

        #region Common Database Variables
        private string _spParameter = "";
        private string _defaultValue = "";
        private SPDataTypes _spParameterDataType = SPDataTypes.VARCHAR;
        #endregion

        #region GlobalSettings


        private bool _useGlobalFont = true;
        private bool _useGlobalForeColor = true;
        private bool _useGlobalSettings = true;
        private string _themes = "Default";
        #endregion

        #region Tooltip & Help

        private string _helpUrl = "";
        private string _tooltip = "";

        #endregion

        #region Custom Events

        /// <summary>
        /// Reset to false at the start of each delete. A BeforeRowDelete handler can set it true
        /// through CancelRowDelete to stop the removal.
        /// </summary>
        bool _cancelRowDelete = false;
        #endregion
        #endregion
        #endregion

        #region Properties
        #region DORLETIX Properties

        /// <summary>
        /// Represents The Manadatory state of control.
        /// True : Represents Field Must be Filled by user.
        /// False : Represents Field Not Must be filled by user.
        /// </summary>
        [Category("DORLETIX"), DefaultValue(true)]
        public bool IsMandatory
        {
            get { return _isMandatory; }
            set { _isMandatory = value; }
        }

        /// <summary>
        /// Reading this property has side effects. It runs ValidateData, which on failure moves the
        /// current cell, changes the selection and takes focus.
        /// </summary>
        [Category("DORLETIX"), Browsable(false), DefaultValue(true)]
        public bool IsValidOutPut
        {
            get { return ValidateData(); }
        }

        [Category("DORLETIX"), DefaultValue(true)]
        public bool SmartTab
        {
            get { return _smartTab; }
            set { _smartTab = value; }
        }

        [Category("DORLETIX"), DefaultValue(true)]
        public bool SavingRequired
        {
            get { return _savingRequired; }
            set { _savingRequired = value; }
        }

        [Category("DORLETIX")]
        public bool ClearingRequired
        {
            get { return _clearingRequired; }
            set { _clearingRequired = value; }
        }

        [Browsable(false), DefaultValue(false)]
        public bool ValueChanged
        {
            get { return _valueChanged; }
            set { _valueChanged = value; }
        }

        [Category("DORLETIX"), DefaultValue("")]
        public string ErrorMessage
        {
            get { return _errorMessage; }
            set { _errorMessage = value; }
        }

        /// <summary>
        /// The getter serializes the committed rows into XML through GetXml. The setter parses XML
        /// through SetXml and replaces the grid's DataSource with a newly built table.
        /// </summary>
        [Browsable(false), DefaultValue("")]
        public string ControlValue
        {
            get { return GetXml(false); }
            set { SetXml(value); }
        }

        [Category("DORLETIX"), DefaultValue("")]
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

        [Category("DORLETIX"), DefaultValue(true)]
        public bool UseGlobalFont
        {
            get { return _useGlobalFont; }
            set { _useGlobalFont = value; }
        }

        [Category("DORLETIX"), DefaultValue(true)]
        public bool UseGlobalForeColor
        {
            get { return _useGlobalForeColor; }
            set { _useGlobalForeColor = value; }
        }

        [Category("DORLETIX"), DefaultValue(true)]
        public bool UseGlobalSettings
        {
            get { return _useGlobalSettings; }
            set { _useGlobalSettings = value; }
        }

        [Category("DORLETIX"), DefaultValue("Default")]
        public string Themes
        {
            get { return _themes; }
            set { _themes = value; }
        }

        [Category("DORLETIX"), DefaultValue("")]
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

        [Category("DORLETIXAdds"), Browsable(true)]
        public bool ReqdContextMenu
        {
            get { return _reqdContextMenu; }
            set { _reqdContextMenu = value; }
        }

        /// <summary>
        /// Meaningful only during a delete. DeleteRow_Click resets it before asking the user, so a
        /// value set at any other time has no effect.
        /// </summary>
        [Category("DORLETIXAdds"), Browsable(true)]
        public bool CancelRowDelete
        {
            get { return _cancelRowDelete; }
            set { _cancelRowDelete = value; }
        }

        #endregion
        #endregion

        #region Constructors
        /// <summary>
        /// The container created here is released in Dispose(bool) together with the grid.
        /// </summary>
        public DataGridViewPL()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion

        #region Methods

        protected override void OnDataSourceChanged(EventArgs e)
        {
            base.OnDataSourceChanged(e);
        }

        #region DateFormat
        /// <summary>
        /// Expands short date text typed into a cell into a full dd-MMM-yyyy string, filling any
        /// missing parts from today's date. The text must start with a digit, otherwise "" is
        /// returned. Any parse or range failure is caught and the input comes back unchanged. The
        /// accepted shapes are a bare day ("5"), dash-separated parts ("12-03-24", "12-jan"),
        /// packed digits ("120324", "123") and digits around a month name ("12jan24"). Years
        /// shorter than four digits are placed after 2000.
        /// </summary>
        private string FormatDate(string sText)
        {
            string stxt = sText;
            try
            {
                Hashtable hTable = new Hashtable();
                int day, month, year;
                // The ten strings "0" to "9" serve as a set for testing whether a single character
                // is a digit.
                for (int i = 0; i < 10; i++)
                {
                    hTable.Add(i.ToString(), i.ToString());
                }

                // Today's day, month and year are the defaults for any part the text leaves out.
                day = System.DateTime.Now.Day;
                month = System.DateTime.Now.Month;
                year = System.DateTime.Now.Year;

                if (hTable.Contains(stxt.Substring(0, 1)))
                {
                    if (stxt.Length > 2)
                    {
                        // ch is the third character. When the text has no dash, a digit here
                        // selects the packed-digit form, and anything else selects the
                        // day-plus-month-name form.
                        string ch = stxt.Substring(2, 1);
                        int TextLength = stxt.Length;
                        // In the dash form the first part is the day. The second part is a month
                        // number if it starts with a digit and a month name otherwise. An optional
                        // third part is the year. So "12-03-24" gives day 12, month 3, year 2024,
                        // and "12-jan" gives 12 January of this year.
                        if (stxt.Contains("-"))
                        {
                            string chars = "";
                            string[] splitChar = stxt.Split('-');
                            day = Convert.ToInt32(splitChar[0]);
                            chars = splitChar[1].Substring(0, 1);
                            if (hTable.Contains(chars))
                            {
                                if (splitChar.Length > 1)
                                    month = Convert.ToInt32(splitChar[1]);
                            }

                            else
                            {
                                if (splitChar.Length > 1)
                                    month = GetMonth(splitChar[1]);
                            }

                            if (splitChar.Length > 2)
                            {
                                // A year of fewer than four characters is added to 2000, so "24"
                                // becomes 2024 and "5" becomes 2005.
                                if (splitChar[2].Length < 4)
                                {
                                    year = 2000;
                                    year = year + Convert.ToInt32(splitChar[2]);
                                }
                                else
                                    year = Convert.ToInt32(splitChar[2]);

                                //Added condition for entering past dates
                                if (_dtOpt == DateOption.ShowFutureDates)
                                {
                                    // Today's date is rebuilt from a date-only string so the
                                    // comparison ignores the time of day. When the year was typed
                                    // explicitly, a date on the wrong side of today is refused
                                    // with a message and "" is returned rather than adjusted.
                                    if (new DateTime(year, month, day) < Convert.ToDateTime(System.DateTime.Now.ToString("dd-MMM-yyyy")))
                                    {
                                        System.Windows.Forms.MessageBox.Show("Only allowed future dates", "Alert", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                        return "";

                                    }
                                }
                                else if (_dtOpt == DateOption.ShowPreviousDates)
                                {
                                    if (new DateTime(year, month, day) > Convert.ToDateTime(System.DateTime.Now.ToString("dd-MMM-yyyy")))
                                    {
                                        System.Windows.Forms.MessageBox.Show("Only allowed previous dates", "Alert", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                        return "";

                                    }

                                }
                            }

                            else
                            {
                                //Added condition for entering past dates
                                if (_dtOpt == DateOption.ShowFutureDates)
                                {

                                    // Without a typed year the date is moved into the allowed
                                    // range instead of being refused. For example, with future
                                    // dates only, "12-jan" typed after 12 January becomes 12
                                    // January of next year.
                                    if (new System.DateTime(year, month, day) < Convert.ToDateTime(System.DateTime.Now.ToString("dd-MMM-yyyy")))
                                        year = year + 1;
                                }
                                else if (_dtOpt == DateOption.ShowPreviousDates)
                                {
                                    if (new System.DateTime(year, month, day) > Convert.ToDateTime(System.DateTime.Now.ToString("dd-MMM-yyyy")))
                                        year = year - 1;
                                }

                            }
                        }
                        else if (hTable.Contains(ch))
                        {
                            // In the packed form the first two characters are the day, and the
                            // next two characters (or one, for three-character text) are the
                            // month. So "120324" gives 12 March and "123" gives 12 March of this
                            // year.
                            day = Convert.ToInt32(stxt.Substring(0, 2));
                            if (TextLength >= 4)
                                month = Convert.ToInt32(stxt.Substring(2, 2));
                            else
                                month = Convert.ToInt32(stxt.Substring(2, 1));
                            if (TextLength > 4)
                            {
                                // Everything after the fourth character is the year, and a value
                                // below 1000 is added to 2000. So "120324" gets 2024 and "1203124"
                                // gets 2124.
                                int iYear = Convert.ToInt32(stxt.Substring(4, stxt.Length - 4));
                                if (iYear < 1000)
                                {
                                    year = 2000;
                                    year = year + iYear;
                                }
                                else
                                    year = iYear;

                                //Added condition for entering past dates
                                if (_dtOpt == DateOption.ShowFutureDates)
                                {

                                    if (new DateTime(year, month, day) < Convert.ToDateTime(System.DateTime.Now.ToString("dd-MMM-yyyy")))
                                    {
                                        System.Windows.Forms.MessageBox.Show("Only allowed future dates", "Alert", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                        return "";
                                    }
                                }
                                else if (_dtOpt == DateOption.ShowPreviousDates)
                                {
                                    if (new DateTime(year, month, day) > Convert.ToDateTime(System.DateTime.Now.ToString("dd-MMM-yyyy")))
                                    {
                                        System.Windows.Forms.MessageBox.Show("Only allowed previous dates", "Alert", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                        return "";
                                    }

                                }
                            }

                            else
                            {
                                //Added condition for entering past dates
                                if (_dtOpt == DateOption.ShowFutureDates)
                                {

                                    // As in the dash form, a date typed without a year is shifted
                                    // by one year instead of being refused.
                                    if (new System.DateTime(year, month, day) < Convert.ToDateTime(System.DateTime.Now.ToString("dd-MMM-yyyy")))
                                        year = year + 1;
                                }
                                else if (_dtOpt == DateOption.ShowPreviousDates)
                                {
                                    if (new System.DateTime(year, month, day) > Convert.ToDateTime(System.DateTime.Now.ToString("dd-MMM-yyyy")))
                                        year = year - 1;
                                }

                            }
                        }
                        else
                        {
                            // Handles text with no dash and a non-digit third character. Digits
                            // before the first non-digit form the day, every non-digit character
                            // is collected into the month name, and digits after it form the year.
                            // So "12jan24" gives day 12, January, 2024, while "12jan" keeps the
                            // current year.
                            String dString = "";
                            String mString = "";
                            String yString = "";
                            string CharFlag = "D";
                            for (int i = 0; i < TextLength; i++)
                            {
                                string ch1 = stxt.Substring(i, 1);
                                if (hTable.Contains(ch1))
                                {
                                    if (CharFlag == "D")
                                        dString = dString + ch1;
                                    else
                                        yString = yString + ch1;
                                }
                                else
                                {
                                    CharFlag = "Y";
                                    mString = mString + ch1;
                                }
                            }
                            if (dString != "") day = Convert.ToInt32(dString);
                            if (yString != "") year = Convert.ToInt32(yString);
                            // GetMonth returns the current month for an unrecognised name, so
                            // "12xyz" gets today's month rather than failing.
                            if (mString != "") month = GetMonth(mString);

                            // Unlike the other branches, this one never shifts the year. It
                            // refuses an out-of-range date even when no year was typed.
                            if (year < 1000)
                                year = year + 2000;




                            if (_dtOpt == DateOption.ShowFutureDates)
                            {

                                if (new System.DateTime(year, month, day) < Convert.ToDateTime(System.DateTime.Now.ToString("dd-MMM-yyyy")))
                                {
                                    System.Windows.Forms.MessageBox.Show("Only allowed future dates", "Alert", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    return "";
                                }

                            }

                            else if (_dtOpt == DateOption.ShowPreviousDates)
                            {

                                if (new System.DateTime(year, month, day) > Convert.ToDateTime(System.DateTime.Now.ToString("dd-MMM-yyyy")))
                                {
                                    System.Windows.Forms.MessageBox.Show("Only allowed previous dates", "Alert", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    return "";
                                }

                            }

                        }

                    }
                    else
                    {

                        // Text of one or two characters is read as the day alone in the current
                        // month, so "5" becomes day 5 of this month. A non-digit second character
                        // makes the conversion throw, and the catch then returns the text
                        // unchanged.
                        day = Convert.ToInt32(stxt);

                        if (_dtOpt == DateOption.ShowFutureDates)
                        {
                            if (new System.DateTime(year, month, day) < Convert.ToDateTime(System.DateTime.Now.ToString("dd-MMM-yyyy")))
                                year = year + 1;
                        }
                        else if (_dtOpt == DateOption.ShowPreviousDates)
                        {
                            if (new System.DateTime(year, month, day) > Convert.ToDateTime(System.DateTime.Now.ToString("dd-MMM-yyyy")))
                                year = year - 1;
                        }


                    }
                    // Building the DateTime throws for an impossible day, such as 31 in a 30-day
                    // month, and the catch then returns the original text. The month abbreviation
                    // follows the current culture.
                    stxt = new System.DateTime(year, month, day).ToString("dd-MMM-yyyy");
                }
                else
                {
                    // Text that does not start with a digit yields "", which makes the lost-focus
                    // handler clear the cell.
                    return "";
                }
            }
            catch
            {
                // stxt still holds the caller's text here, because it is reassigned only after the
                // DateTime has been built successfully.
                return stxt;
            }

            return stxt;
        }
        #endregion

        #region GetMonth
        /// <summary>
        /// Maps 1 to 12 to English month names and returns "" for any other number.
        /// </summary>
        internal string GetMonth(int iMonth)
        {
            switch (iMonth)
            {
                case 1:
                    return "January";


                case 2:
                    return "February";

                case 3:
                    return "March";

                case 4:
                    return "April";

                case 5:
                    return "May";

                case 6:
                    return "June";

                case 7:
                    return "July";

                case 8:
                    return "August";

                case 9:
                    return "September";

                case 10:
                    return "October";

                case 11:
                    return "November";

                case 12:
                    return "December";

                default:
                    return "";


            }

        }
        /// <summary>
        /// Matches full English month names and their three-letter forms regardless of case; "MAY"
        /// serves as both. Any other text returns the current month instead of failing, so
        /// FormatDate never errors on an unknown month name.
        /// </summary>
        internal int GetMonth(string sMonth)
        {
            switch (sMonth.ToUpper())
            {
                case "JANUARY":
                    return 1;


                case "FEBRUARY":
                    return 2;

                case "MARCH":
                    return 3;

                case "APRIL":

                    return 4;

                case "MAY":

                    return 5;

                case "JUNE":

                    return 6;

                case "JULY":

                    return 7;

                case "AUGUST":

                    return 8;

                case "SEPTEMBER":

                    return 9;

                case "OCTOBER":

                    return 10;

                case "NOVEMBER":

                    return 11;

                case "DECEMBER":

                    return 12;
                //Short months 



                case "JAN":
                    return 1;


                case "FEB":
                    return 2;

                case "MAR":
                    return 3;

                case "APR":

                    return 4;

                case "JUN":

                    return 6;

                case "JUL":

                    return 7;

                case "AUG":

                    return 8;

                case "SEP":

                    return 9;

                case "OCT":

                    return 10;

                case "NOV":

                    return 11;

                case "DEC":

                    return 12;

                default:
                    return System.DateTime.Now.Month;


            }

        }
        #endregion

        #region Create Context Menu
        /// <summary>
        /// Adds the single Delete Row item to the menu and assigns the menu to ContextMenuStrip,
        /// replacing any menu set earlier.
        /// </summary>
        private void createContextMenu()
        {
            ShowMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { DeleteRow });
            ShowMenu.Name = "contextMenuStrip1";
            ShowMenu.Size = new System.Drawing.Size(180, 48);
            // 
            // DeleteRow
            // 
            DeleteRow.Name = "DeleteRow";
            DeleteRow.Size = new System.Drawing.Size(179, 22);
            DeleteRow.Text = "Delete Row";
            DeleteRow.ToolTipText = "Delete Row";
            DeleteRow.Click += new EventHandler(DeleteRow_Click);
            this.ContextMenuStrip = ShowMenu;
        }
        #endregion
        /// <summary>
        /// Change Value of Parent Form Value Change Status.
        /// </summary>
        /// <param name="status"></param>
        private void ValueChangedProp(bool status)
        {
            // Only a grid hosted on a form reports changes. The first call after a reset passes
            // status to the MasterForm and sets the latch, so later keystrokes send nothing until
            // ClearControl clears _valueChanged. With SavingRequired false the form is never told.
            if (this.FindForm() != null)
            {
                if (!_valueChanged)
                {
                    if (_savingRequired)
                    {
                        ((MasterForm)this.FindForm()).ValueChangedStatus = status;
                        _valueChanged = true;
                    }
                }
            }
        }

        #region Events
        #region Custom Events
        /// <summary>
        /// New Row Identity of the Control.
        /// </summary>
        [Category("DORLETIXAdds"), Browsable(true)]
        public event System.EventHandler NewRowIdentity;
        /// <summary>
        /// Raised when a combo-box cell editor changes its selection, after the form has been
        /// flagged. The sender is the editing control, not the grid.
        /// </summary>
        [Category("DORLETIXAdds"), Browsable(true)]
        public event EventHandler SelectedIndexChanged;
        /// <summary>
        /// Raised when a text-box or combo-box cell editor loses focus. The sender is that editor.
        /// </summary>
        [Category("DORLETIXAdds"), Browsable(true)]
        public event EventHandler ControlLostFocus;
        /// <summary>
        /// Raised when a text-box, combo-box or PLEditingControl cell editor gains focus. The
        /// sender is that editor.
        /// </summary>
        [Category("DORLETIXAdds"), Browsable(true)]
        public event EventHandler ControlGotFocus;
        /// <summary>
        /// Raised after the user confirms a delete and before the row is removed. A handler can set
        /// CancelRowDelete to true to keep the row.
        /// </summary>
        [Category("DORLETIXAdds"), Browsable(true)]
        public event EventHandler BeforeRowDelete;
        /// <summary>
        /// Raised after any confirmed delete, even if a BeforeRowDelete handler cancelled it or no
        /// row was removed.
        /// </summary>
        [Category("DORLETIXAdds"), Browsable(true)]
        public event EventHandler AfterRowDelete;
        #endregion


        /// <summary>
        /// The global font and colour and the menu are set before the base call, so the grid is
        /// created with them already in place.
        /// </summary>
        protected override void OnCreateControl()
        {
            if (_useGlobalSettings)
                GlobalSettings();
            if (_reqdContextMenu)
                createContextMenu();
            base.OnCreateControl();
        }
        protected override void OnCellValueChanged(DataGridViewCellEventArgs e)
        {
            // Unlike ValueChangedProp, this flags the form on every cell change and ignores both
            // SavingRequired and the _valueChanged latch. If the form is not a MasterForm the cast
            // throws, and the catch swallows it.
            if (this.FindForm() != null)
            {
                try
                {

                    MasterForm mm = (MasterForm)this.FindForm();
                    mm.ValueChangedStatus = true;
                }
                catch
                {

                }
            }
            base.OnCellValueChanged(e);
        }

        /// <summary>
        /// Provides Editing Control Event Handlers
        /// </summary>
        /// <param name="e"></param>
        protected override void OnEditingControlShowing(DataGridViewEditingControlShowingEventArgs e)
        {
            // The editor is identified by its upper-cased type name, so an editor of a derived
            // type falls to the default case and gets no handlers.
            string controlType = e.Control.GetType().Name.ToUpper();
            switch (controlType)
            {
                case "DATAGRIDVIEWTEXTBOXEDITINGCONTROL":
                    DataGridViewTextBoxEditingControl objTextBox = (DataGridViewTextBoxEditingControl)e.Control;
                    // DataGridView reuses one editing control per type across cells, so each
                    // handler is removed before it is added. Without the removal, every edit would
                    // add another subscription and the handlers would fire repeatedly.
                    objTextBox.PreviewKeyDown -= new PreviewKeyDownEventHandler(objTextBox_PreviewKeyDown);
                    objTextBox.GotFocus -= new EventHandler(objTextBox_GotFocus);
                    objTextBox.LostFocus -= new EventHandler(objTextBox_LostFocus);
                    objTextBox.LostFocus += new EventHandler(objTextBox_LostFocus);

                    objTextBox.PreviewKeyDown += new PreviewKeyDownEventHandler(objTextBox_PreviewKeyDown);

                    objTextBox.GotFocus += new EventHandler(objTextBox_GotFocus);

                    break;
                // For PLEditingControl, any key press flags the form and gaining focus raises
                // ControlGotFocus. No lost-focus handler is attached to it.
                case "PLEDITINGCONTROL":
                    PLEditingControl objFindControl = (PLEditingControl)e.Control;
                    objFindControl.KeyPress -= new KeyPressEventHandler(objFindControl_KeyPress);
                    objFindControl.GotFocus -= new EventHandler(objFindControl_GotFocus);
                    objFindControl.KeyPress += new KeyPressEventHandler(objFindControl_KeyPress);
                    objFindControl.GotFocus += new EventHandler(objFindControl_GotFocus);
                    break;

                case "DATAGRIDVIEWCOMBOBOXEDITINGCONTROL":
                    DataGridViewComboBoxEditingControl objdropDown = (DataGridViewComboBoxEditingControl)e.Control;
                    objdropDown.PreviewKeyDown -= new PreviewKeyDownEventHandler(objdropDown_PreviewKeyDown);
                    objdropDown.SelectedIndexChanged -= new EventHandler(objdropDown_SelectedIndexChanged);
                    objdropDown.GotFocus -= new EventHandler(objdropDown_GotFocus);
                    objdropDown.LostFocus -= new EventHandler(objdropDown_LostFocus);
                    objdropDown.LostFocus += new EventHandler(objdropDown_LostFocus);
                    objdropDown.GotFocus += new EventHandler(objdropDown_GotFocus);
                    objdropDown.PreviewKeyDown += new PreviewKeyDownEventHandler(objdropDown_PreviewKeyDown);
                    objdropDown.SelectedIndexChanged += new EventHandler(objdropDown_SelectedIndexChanged);
                    break;
                // The calendar handlers have empty bodies, so calendar editors raise none of the
                // grid's events.
                case "PLCALENDAREDITINGCONTROL":
                    PLCalendarEditingControl objCalendar = (PLCalendarEditingControl)e.Control;
                    objCalendar.LostFocus -= new EventHandler(objCalendar_LostFocus);
                    objCalendar.GotFocus -= new EventHandler(objCalendar_GotFocus);
                    objCalendar.LostFocus += new EventHandler(objCalendar_LostFocus);
                    objCalendar.GotFocus += new EventHandler(objCalendar_GotFocus);
                    break;
                default:
                    break;
            }
            base.OnEditingControlShowing(e);
        }

        #region Enter Key Navigation
        [UIPermission(SecurityAction.LinkDemand, Window = UIPermissionWindow.AllWindows)]
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Modifier bits are masked off, so Shift+Enter and Ctrl+Enter are handled the same as
            // Enter.
            Keys key = keyData & Keys.KeyCode;
            if (key == Keys.Return)
            {
                // On the last column there is no cell to the right, so a Tab keystroke is queued
                // through SendKeys to carry focus onward.
                if (CurrentCell != null && CurrentCell.ColumnIndex == Columns.Count - 1)
                    SendKeys.Send("{TAB}");
                // Enter is handled as the right-arrow key, so it moves along the row instead of
                // down the column.
                return ProcessRightKey(keyData);
            }
            else
                return base.ProcessDialogKey(keyData);
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        protected override bool ProcessDataGridViewKey(KeyEventArgs e)
        {
            // Repeats the Enter handling for keys routed through the grid's own key processing, so
            // Enter behaves the same way whether or not a cell is being edited.
            if (e.KeyCode == Keys.Return)
            {
                if (CurrentCell != null && CurrentCell.ColumnIndex == Columns.Count - 1)
                    SendKeys.Send("{TAB}");
                return ProcessRightKey(e.KeyData);
            }
            else
                return base.ProcessDataGridViewKey(e);
        }
        #endregion

        #region DataGridView Events
        private void objCalendar_GotFocus(object sender, EventArgs e)
        {

        }

        private void objCalendar_LostFocus(object sender, EventArgs e)
        {
        }
        private void objFindControl_GotFocus(object sender, EventArgs e)
        {
            try
            {
                if (ControlGotFocus != null)
                    ControlGotFocus(sender, e);
            }
            catch { }
        }
        /// <summary>
        /// On leaving the cell, text in a column whose format starts with "N" or "F" is re-rendered
        /// with that format; with "N2", "1234.5" becomes "1,234.50" under an English culture. A
        /// "dd" format is expanded through FormatDate first. Text that cannot be converted, or a
        /// null cell, is cleared to "".
        /// </summary>
        private void objTextBox_LostFocus(object sender, EventArgs e)
        {
            // The row and column are taken from the current cell of the grid that owns the editor,
            // at the moment focus leaves it.
            int colIndex = ((DataGridViewTextBoxEditingControl)sender).EditingControlDataGridView.CurrentCell.ColumnIndex;
            int rowIndex = ((DataGridViewTextBoxEditingControl)sender).EditingControlDataGridView.CurrentCell.RowIndex;

            // Only the column's DefaultCellStyle format is consulted; a cell's own style is
            // ignored.
            string frmt = Columns[colIndex].DefaultCellStyle.Format;
            if (frmt.StartsWith("N") || frmt.StartsWith("F"))
            {
                try
                {
                    string sTmp = Rows[rowIndex].Cells[colIndex].Value.ToString();
                    if (sTmp.Trim() != "")
                    {
                        sTmp = Convert.ToDouble(sTmp).ToString(frmt);
                        Rows[rowIndex].Cells[colIndex].Value = sTmp;
                    }
                }
                catch
                {
                    Rows[rowIndex].Cells[colIndex].Value = "";
                }
            }
            else if (frmt.StartsWith("dd"))
            {
                try
                {
                    string sTmp = Rows[rowIndex].Cells[colIndex].Value.ToString();
                    if (sTmp.Trim() != "")
                    {
                        // If FormatDate refuses the date it returns "". Convert.ToDateTime then
                        // throws, and the catch below clears the cell.
                        sTmp = FormatDate(sTmp);
                        sTmp = Convert.ToDateTime(sTmp).ToString(frmt);
                        Rows[rowIndex].Cells[colIndex].Value = sTmp;
                    }
                }
                catch
                {
                    Rows[rowIndex].Cells[colIndex].Value = "";
                }
               
            }
            // ControlLostFocus fires for every column after any reformatting, and exceptions
            // thrown by its handlers are swallowed.
            try {
                if (ControlLostFocus != null)
                    ControlLostFocus(sender, e);
            }
            catch { }
        }
        /// <summary>
        /// In a PLEditingControl editor, any key press counts as a change.
        /// </summary>
        private void objFindControl_KeyPress(object sender, KeyPressEventArgs e)
        {
            ValueChangedProp(true);
        }

        private void objdropDown_SelectedIndexChanged(object sender, EventArgs e)
        {
            ValueChangedProp(true);
            if (SelectedIndexChanged != null)
                SelectedIndexChanged(sender, e);
        }
        /// <summary>
        /// In combo-box and text-box editors, only the Enter key is treated as a change here.
        /// </summary>
        private void objdropDown_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
              
                ValueChangedProp(true);
            }
        }
        private void objdropDown_GotFocus(object sender, EventArgs e)
        {
            try
            {

                if (ControlGotFocus != null)
                    ControlGotFocus(sender, e);

            }

            catch { }
        }
        private void objdropDown_LostFocus(object sender, EventArgs e)
        {

            try
            {
                if (ControlLostFocus != null)
                    ControlLostFocus(sender, e);
            }
            catch { }
        }

        private void objTextBox_GotFocus(object sender, EventArgs e)
        {
            try
            {

                if (ControlGotFocus != null)
                    ControlGotFocus(sender, e);

            }

            catch { }
        }
        private void objTextBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
              
                ValueChangedProp(true);
            }
        }


        /// <summary>
        /// Asks for confirmation, raises BeforeRowDelete, removes the current row unless the delete
        /// was cancelled, then raises AfterRowDelete.
        /// </summary>
        private void DeleteRow_Click(object sender, EventArgs e)
        {
            _cancelRowDelete = false;

            // Answering No sets the cancel flag, so neither delete event is raised and the row
            // stays.
            if (MessageBoxPL.Show("Do You Really Want to Delete This Row ?", "Alert", MessageBoxPL.PLMessageBoxButtons.YesNo, MessageBoxPL.PLMessageBoxIcon.Warning) == MessageBoxPL.PLDialogResults.No)
                _cancelRowDelete = true;
                                
            if (!_cancelRowDelete)
            {
                // BeforeRowDelete runs with the menu item as sender, and its handlers may set
                // CancelRowDelete.
                if (BeforeRowDelete != null)
                         BeforeRowDelete(sender, System.EventArgs.Empty);
                if (!_cancelRowDelete)
                {
                
                    if (this.CurrentRow != null)
                    {
                        // The uncommitted new row is never removed, so deleting it only raises the
                        // events.
                        if (!this.CurrentRow.IsNewRow)
                            this.Rows.RemoveAt(CurrentRow.Index);
                    }
                }
                // AfterRowDelete fires whether or not a row was actually removed.
                if (AfterRowDelete != null)
                         AfterRowDelete(sender, System.EventArgs.Empty);
                
              }

        }
        #endregion

        #region Dispose

        /// <summary>
        /// The components container is disposed only on an explicit Dispose call, not from a
        /// finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #endregion
        #endregion
        #endregion

        #region Validate
        #region ValidateData

        /// <summary>
        /// Scans rows top to bottom and columns left to right, skipping the new row, and stops at
        /// the first blank cell in a column whose IsMandatory is true. A cell is blank when
        /// Utils.CnvToStr of its value is empty after trimming. A grid with no committed rows
        /// passes.
        /// </summary>
        private bool ValidateData()
        {
            for (int rw = 0; rw < Rows.Count; rw++)
            {
                if (!this.Rows[rw].IsNewRow)
                {

                    for (int col = 0; col < Columns.Count; col++)
                    {
                        IGridViewCols myCol = (IGridViewCols)this.Columns[col];
                        String cellVal = Utils.CnvToStr(this.Rows[rw].Cells[col].Value);
                        if (cellVal.Trim() == string.Empty && myCol.IsMandatory)
                        {
                            this._errorMessage = myCol.ErrorMessage;
                            this.ClearSelection();
                            // The failing cell becomes the current and only selected cell, and the
                            // grid takes focus, so the user lands on the empty field.
                            base.CurrentCell = this.Rows[rw].Cells[col];
                            this.CurrentCell.Selected = true;
                            this.Focus();
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        #endregion
        #endregion

        #region Value String XML 
        #region Getting XML From Columns

        /// <summary>
        /// Builds the XML by string concatenation. &lt;ResultDS&gt; holds one &lt;Rslt&gt; per
        /// committed row, with one element for each column whose SavingRequired is true. For
        /// example, columns Code and Qty holding "A&amp;B" and 5 give
        /// &lt;ResultDS&gt;&lt;Rslt&gt;&lt;Code&gt;A&amp;amp;B&lt;/Code&gt;&lt;Qty&gt;5&lt;/Qty&gt;&lt;/Rslt&gt;&lt;/ResultDS&gt;.
        /// An empty grid gives &lt;ResultDS&gt;&lt;/ResultDS&gt;.
        /// </summary>
        private string GetXml(bool SchemaReqd)
        {
            string XmlData = "<ResultDS>";

            for (int rw = 0; rw < Rows.Count; rw++)
            {
                if (!this.Rows[rw].IsNewRow)
                {
                    XmlData = XmlData + "<Rslt>";
                    for (int col = 0; col < Columns.Count; col++)
                    {
                        IGridViewCols myCol = (IGridViewCols)this.Columns[col];
                        // An unbound column is written under its Name.
                        String colName = this.Columns[col].DataPropertyName != "" ? this.Columns[col].DataPropertyName : this.Columns[col].Name;
                        // A null cell still produces an empty element, so every row lists the same
                        // columns.
                        if (myCol.SavingRequired)
                        {
                            String tmpVal = string.Empty;
                            if (Rows[rw].Cells[col].Value != null)
                            {
                                // Image cells hold bytes and are written as Base64. A value that
                                // is not a byte array makes the cast fail, and the element is
                                // written empty.
                                if (Columns[col].CellType.FullName.ToUpper() == "GARVAVAN.PLIMAGECOLUMNCELL")
                                {
                                    try
                                    {
                                        if (Rows[rw].Cells[col].Value == null)
                                            tmpVal = string.Empty;
                                        else
                                        {
                                            byte[] imgA = (byte[])Rows[rw].Cells[col].Value;
                                            tmpVal = Convert.ToBase64String(imgA);

                                        }
                                    }
                                    catch { tmpVal = ""; }
                                }
                                else
                                    tmpVal = Rows[rw].Cells[col].Value.ToString();
                            }
                            // SecurityElement.Escape escapes &, <, >, quotes and apostrophes in
                            // the value. Column names are inserted as they are.
                            XmlData = XmlData + "<" + colName + ">" + System.Security.SecurityElement.Escape(tmpVal) + "</" + colName + ">";

                        }
                    }


                    XmlData += "</Rslt>";
                }
            }
            XmlData += "</ResultDS>";
            return XmlData;
        }
        #endregion
        #region Setting XML To Columns

        /// <summary>
        /// Parses the XML through Utils.CnvXmlToDataTable, copies it into a retyped clone, and
        /// binds the clone. Any exception is swallowed, and a failure before the final assignment
        /// leaves the previous DataSource in place.
        /// </summary>
        private void SetXml(string XmlData)
        {
            try
            {
                DataTable dt = Utils.CnvXmlToDataTable(XmlData);
                //Clone Table for maintaining Schema

                // Clone copies only the schema, so the table name comes from the parsed XML. Column
                // types are changed in the loop below before any row is added because a
                // DataColumn's DataType cannot be changed once the column holds data.
                DataTable dtSource = dt.Clone();

                Hashtable hashColNames = new Hashtable();


                // Maps each upper-cased DataPropertyName to its grid column index, keeping the
                // first column when names repeat. XML column names are therefore matched
                // case-insensitively.
                for(int i=0; i<Columns.Count;i++)
                {
                    if (!hashColNames.ContainsKey(Columns[i].DataPropertyName.ToUpper()))
                        hashColNames.Add(Columns[i].DataPropertyName.ToUpper(), i);
                }
                // Columns bound to image cells become byte[], and PLTextBoxColumn columns of type
                // Double or Integer become double or int. All other columns keep their parsed
                // type.
                for (int myCol = 0; myCol < dt.Columns.Count; myCol++)
                {
                    string colNm = dt.Columns[myCol].ColumnName.ToUpper();
                    if (hashColNames.ContainsKey(colNm))
                    {
                        int gridCol = Utils.CnvToInt(hashColNames[colNm]);
                        string findColType = Columns[gridCol].CellType.Name.ToUpper();
                        if (findColType == "PLIMAGECOLUMNCELL")
                            dtSource.Columns[myCol].DataType = typeof(byte[]);
                        else if (findColType == "PLTEXTBOXCOLUMNCELL")
                        {
                            PLTextBoxColumn col= (PLTextBoxColumn)this.Columns[gridCol];
                            if (col.DataType == TextDataType.Double)
                                dtSource.Columns[myCol].DataType = typeof(System.Double);
                            else if(col.DataType ==TextDataType.Integer)
                                dtSource.Columns[myCol].DataType = typeof(System.Int32);

                        }
                    }
                   
                }
                dtSource.AcceptChanges();
                for (int iRow = 0; iRow < dt.Rows.Count; iRow++)
                {
                    
                    // A blank row is added first so its cells can be filled by column name. XML
                    // columns with no matching grid column are copied unchanged.
                    dtSource.Rows.Add(dtSource.NewRow());
          
                    for (int iCol = 0; iCol < dt.Columns.Count; iCol++)
                    {
                        string colNm = dt.Columns[iCol].ColumnName.ToUpper();
                        if (hashColNames.ContainsKey(colNm))
                        {
                            int gridCol = Utils.CnvToInt(hashColNames[colNm]);
                            string findColType = Columns[gridCol].CellType.Name.ToUpper();
                            if (findColType == "PLIMAGECOLUMNCELL")
                            {
                                // Empty image text leaves the cell at its default. Otherwise the
                                // Base64 text is decoded to bytes, and the MemoryStream only
                                // copies those bytes into the cell.
                                if ((dt.Rows[iRow][colNm] != null) && (Utils.CnvToStr(dt.Rows[iRow][colNm]).Trim() != string.Empty))
                                {

                                    byte[] m_byte = Convert.FromBase64String(Utils.CnvToStr(dt.Rows[iRow][colNm]));
                                    MemoryStream memoryStream = null;
                                    try
                                    {
                                        memoryStream = new MemoryStream(m_byte, 0, m_byte.Length);
                                        dtSource.Rows[iRow][colNm] = memoryStream.ToArray();
                                        
                                    }
                                    finally
                                    {
                                        memoryStream.Close();
                                    }

                                }

                            }
                            else if (findColType == "PLTEXTBOXCOLUMNCELL")
                            {
                                PLTextBoxColumn col = (PLTextBoxColumn)this.Columns[gridCol];
                                string tValue = Utils.CnvToStr(dt.Rows[iRow][colNm]).Trim();
                                // Numeric text is rendered with the column's decimal places: with
                                // AfterDecimal 2, "3.5" becomes "3.50", and Integer columns use
                                // F0, so "7.6" becomes "8". Blank text in a non-string column
                                // becomes DBNull, because "" cannot be stored there. Any other
                                // text is stored trimmed.
                                if(tValue != string.Empty && Utils.IsDouble(tValue))
                                {
                                    if (col.DataType == TextDataType.Double)
                                        dtSource.Rows[iRow][colNm] = Utils.CnvToDouble(tValue).ToString("F" + col.AfterDecimal.ToString());
                                    else if (col.DataType == TextDataType.Integer)
                                        dtSource.Rows[iRow][colNm] = Utils.CnvToDouble(tValue).ToString("F0");
                                    else
                                        dtSource.Rows[iRow][colNm] = tValue;
                                }
                                else if (tValue == string.Empty && dtSource.Columns[colNm].DataType != typeof(string))
                                    dtSource.Rows[iRow][colNm] = DBNull.Value;
                                else
                                    dtSource.Rows[iRow][colNm] = tValue;

                            }
                            else
                            {
                                // Values for grid columns of other cell types are copied without
                                // change.
                                dtSource.Rows[iRow][colNm] = dt.Rows[iRow][colNm];
                            }
                        }
                        else
                        {
                              dtSource.Rows[iRow][colNm] = dt.Rows[iRow][colNm];
                        }
                    }

                }
                // The new table replaces the previous binding, and ClearControl later relies on
                // the DataSource being a DataTable.
                this.DataSource = dtSource;
            }
            catch { }
        }
        #endregion
        #endregion

        #region Theme
        /// <summary>
        /// Called from OnCreateControl when UseGlobalSettings is true. A flag left false keeps the
        /// grid's own font or colour.
        /// </summary>
        public void GlobalSettings()
        {

            if (_useGlobalFont)
                this.Font = DORLETIX.Utils.CommonFont;
            if (_useGlobalForeColor)
                this.ForeColor = DORLETIX.Utils.CommonForeColor;


        }
        #endregion

        /// <summary>
        /// Delegates with "" as the default text.
        /// </summary>
        public void ClearControl(bool ClearingRequired)
        {
             ClearControl(ClearingRequired, "");
        }
        public void ClearControl(bool ClearingRequired, string DefaultText)
        {
            if (ClearingRequired)
            {
                // A bound grid is cleared through its source, which must be a DataTable for the
                // cast to succeed. The table keeps its columns, so ControlValue afterwards returns
                // <ResultDS></ResultDS>. An unbound grid clears its rows directly.
                if (this.DataSource != null)
                {
                    DataTable dt = (DataTable)this.DataSource;
                    dt.Rows.Clear();
                    this.Update();
                }
                else
                    this.Rows.Clear();
            }
            // The change latch is reset even when clearing is skipped, so the next edit notifies
            // the form again.
            _valueChanged = false;
        }
    }
}
