/*
 * Wraps a list view in a panel, with a paging strip below it: previous and next buttons around a
 * page picker, inside a group box. Rows assigned to DataSource are split into pages of RowCount
 * rows. Each change of the picker runs setPageData. In local mode that method loads the chosen
 * slice into the inner list; in DataSource mode it raises PagingChanged so the caller can supply
 * the page. The buttons only step the picker. Most list and appearance properties pass straight
 * through to the inner list, and ControlValue reads and writes the list as XML.
 */
using System;
using System.ComponentModel;
using DORLETIX;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace GarvaVan
{
    /// <summary>
    /// The list sits at the top and the group box with the paging strip fills the rest of the
    /// panel; setCntrlLocation holds the sizes.
    /// </summary>
    public class ListViewPL : System.Windows.Forms.Panel, IPLCom, IPLComProp
    {
        private ListView.ListViewItemCollection _items;
        private ListView.SelectedListViewItemCollection _selectedItems;
        private DataRow _appendRow;
        private System.Windows.Forms.ContextMenu _LstMenu = new System.Windows.Forms.ContextMenu();
        private System.Windows.Forms.MenuItem _DeleteRow = new System.Windows.Forms.MenuItem();
        /// <summary>
        /// The list that actually shows rows. Paging replaces its contents one page at a time, and
        /// most properties below forward to it.
        /// </summary>
        private ListViewNormalPL objListView = new ListViewNormalPL();
        private CyteZo.GroupBoxPL objGroupBox = new CyteZo.GroupBoxPL();
        /// <summary>
        /// Page picker with one entry per page, values "1" to TotalPages. Its ControlValue is the
        /// page number that setPageData reads.
        /// </summary>
        private ComboBoxPL objComboBox = new ComboBoxPL();
        private Button objprevBtn = new Button();
        private Button objnextBtn = new Button();
        /// <summary>
        /// Position of the previous button inside the group box. The picker and the next button are
        /// placed relative to it.
        /// </summary>
        private Point _previousButtonPos = new Point(0, 0);
        private System.ComponentModel.IContainer components = null;
        private DorleTixListViewColHdrCol _columns = null;
        private PLEnums.XmlOutPutType _xmlOutPut = PLEnums.XmlOutPutType.AllItems;
        private ToolTip tl_toolTip = null;
        private PLEnums.TextDataType _dataType = PLEnums.TextDataType.General;
        private string _editableValue = "";
        private int _editableColumnIndex = -1;
        private int _checkedColumnIndex = -1;
        private string _checkedValue = "";
        private bool _schemaRequired = false;
        private bool _reqdChkedValueINXml = false;
        private bool _allowCellToolTip = true;
        private bool _showContextMenu = false;
        private DataTable _baseDt = new DataTable();
        private System.Drawing.Color _borderColor = System.Drawing.Color.FromArgb(101, 147, 207);
        /// <summary>
        /// In LocalSource mode this control holds all rows and slices the pages itself. In
        /// DataSource mode the caller holds the rows, sets TotalPages and supplies each page when
        /// PagingChanged fires.
        /// </summary>
        private PLEnums.DataSourceMode _dataSourceMode = PLEnums.DataSourceMode.LocalSource;
        /// <summary>
        /// In local mode this is the full row set, of which setPageData copies one page into the
        /// list.
        /// </summary>
        private DataTable _dataSource = new DataTable();
        /// <summary>
        /// Both page numbers count from 1 once pages exist; 0 means no pages have been set up.
        /// </summary>
        private int _totalPages = 0;
        private int _currentPage = 0;
        /// <summary>
        /// Rows per page. It is the divisor for the page count and the slice size in setPageData.
        /// </summary>
        private int _rowCount = 18;
        private bool _checkBoxes = false;
        private bool _FullRowSelect = false;
        private bool _gridLines = true;
        private bool _useCompatibleStateImageBehavior = false;
        private View _view = View.Details;
        private HorizontalAlignment _textAlign = HorizontalAlignment.Left;
        private StringAlignment _verticalAlign = StringAlignment.Center;
        private bool _isMandatory = false;
        private bool _smartTab = true;
        private bool _savingRequired = false;
        private bool _clearingRequired = false;
        private bool _valueChanged = false;
        private string _errorMessage = "Please Enter At-Least One Record";
        private string _spParameter = "";
        private string _defaultValue = "";
        private PLEnums.SPDataTypes _spParameterDataType = PLEnums.SPDataTypes.VARCHAR;
        private bool _useGlobalFont = true;
        private bool _useGlobalForeColor = true;
        private bool _useGlobalSettings = true;
        private string _themes = "Default";
        private string _helpUrl = "";
        private string _tooltip = "";

        /// <summary>
        /// Raised by setPageData only in DataSource mode, after CurrentPage already holds the new
        /// page.
        /// </summary>
        public event EventHandler PagingChanged;
        /// <summary>
        /// The forwarded events pass the inner list as sender, not this panel.
        /// </summary>
        public event EventHandler ListViewDoubleClick;
        public event System.Windows.Forms.KeyEventHandler ListViewKeyDown;
        public event EventHandler DeletedRow;

        #region DorleTixCom Members

        [Category("DORLETIX"), Browsable(true), DefaultValue(false)]
        public bool IsMandatory
        {
            get { return _isMandatory; }
            set { _isMandatory = value; }
        }

        [Category("DORLETIX"), Browsable(false), DefaultValue(true)]
        public bool IsValidOutPut
        {
            get
            {
                // Output is invalid only when the control is both mandatory and saving is
                // required. With checkboxes and checked-items output, nothing checked fails even
                // when items exist; otherwise only an empty list fails. Example: 5 items, none
                // checked, CheckedItems output gives false.
                if (objListView.CheckBoxes == true && _xmlOutPut == PLEnums.XmlOutPutType.CheckedItems && objListView.CheckedItems.Count == 0 && _isMandatory == true && _savingRequired == true)
                    return false;
                else if (objListView.Items.Count == 0 && _isMandatory == true && _savingRequired == true)
                    return false;
                else
                    return true;
            }
        }

        [Category("DORLETIX"), Browsable(true), DefaultValue(true)]
        public bool SmartTab
        {
            get { return _smartTab; }
            set { _smartTab = value; }
        }

        [Category("DORLETIX"), DefaultValue(false)]
        public bool SavingRequired
        {
            get { return _savingRequired; }
            set { _savingRequired = value; }
        }

        [Category("DORLETIX"), DefaultValue(false)]
        public bool ClearingRequired
        {
            get { return _clearingRequired; }
            set { _clearingRequired = value; }
        }

        [Category("DORLETIX"), Browsable(false), DefaultValue(false)]
        public bool ValueChanged
        {
            get { return _valueChanged; }
            set { _valueChanged = value; }
        }

        [Category("DORLETIX"), Browsable(true), DefaultValue("Please Enter At-Least One Record")]
        public string ErrorMessage
        {
            get { return _errorMessage; }
            set { _errorMessage = value; }
        }

        [Category("DORLETIX"), Browsable(false), DefaultValue("")]
        public string ControlValue
        {
            // Reads and writes the inner list directly. Setting it loads the whole table at once
            // and bypasses DataSource, the page count and the picker.
            get { return objListView.GetXml(); }
            set { objListView.LoadData(Utils.CnvXmlToDataTable(value)); }
        }

        [Category("DORLETIX"), Browsable(true), DefaultValue("")]
        public string SpParameter
        {
            get { return _spParameter; }
            set { _spParameter = value; }
        }

        [Category("DORLETIX"), Browsable(false)]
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

        [Category("DORLETIX"), Browsable(true), DefaultValue("")]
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
        #endregion

       [Category("DORLETIXAdds"), Browsable(true)]
        public ListView.SelectedListViewItemCollection SelectedItems
        {
            get { return objListView.SelectedItems; }
        }

        [Category("DORLETIXAdds"), Browsable(true)]
        public StringAlignment VerticalAlign
        {
            get { return _verticalAlign; }
            set { _verticalAlign = value; }
        }
        [Category("DORLETIXAdds"), Browsable(true)]
        public ListView.ListViewItemCollection Items { get { return objListView.Items; } }

        [Category("DORLETIXAdds"), Browsable(true)]
        public View View { get { return objListView.View; } set { objListView.View = value; } }
        [Category("DORLETIXAdds"), Browsable(true)]
        public bool UseCompatibleStateImageBehavior { get { return objListView.UseCompatibleStateImageBehavior; } set { objListView.UseCompatibleStateImageBehavior = value; } }
        [Category("DORLETIXAdds"), Browsable(true)]
        public bool GridLines { get { return objListView.GridLines; } set { objListView.GridLines = value; } }
        [Category("DORLETIXAdds"), Browsable(true)]
        public bool FullRowSelect { get { return objListView.FullRowSelect; } set { objListView.FullRowSelect = value; } }
        [Category("DORLETIXAdds"), Browsable(true)]
        public bool CheckBoxes { get { return objListView.CheckBoxes; } set { objListView.CheckBoxes = value; } }
        /// <summary>
        /// These setters keep a local copy and also push the value to the inner list. The getters
        /// return the local copy, so they report what was set through this control.
        /// </summary>
        [Category("DORLETIXAdds"), Browsable(true)]
        public string EditableValue { get { return _editableValue; } set { _editableValue = value; objListView.EditableValue = value; } }
        [Category("DORLETIXAdds"), Browsable(true)]
        public int EditableColumnIndex { get { return _editableColumnIndex; } set { _editableColumnIndex = value; objListView.EditableColumnIndex = value; } }
        [Category("DORLETIXAdds"), Browsable(true)]
        public string CheckedValue { get { return _checkedValue; } set { _checkedValue = value; objListView.CheckedValue = value; } }
        [Category("DORLETIXAdds"), Browsable(true)]
        public int CheckedColumnIndex { get { return _checkedColumnIndex; } set { _checkedColumnIndex = value; objListView.CheckedColumnIndex = value; } }
        [Category("DORLETIXAdds"), Browsable(true)]
        public bool ReqdChkedValueINXml { get { return _reqdChkedValueINXml; } set { _reqdChkedValueINXml = value; objListView.ReqdChkedValueINXml = value; } }
        [Category("DORLETIXAdds"), Browsable(true)]
        public bool AllowCellToolTip { get { return _allowCellToolTip; } set { _allowCellToolTip = value; } }
        [Category("DORLETIXAdds"), Browsable(true)]
        public PLEnums.XmlOutPutType XmlOutPut
        {
            get { return _xmlOutPut; }
            set { _xmlOutPut = value; objListView.XmlOutPut = value; }
        }

        [Category("DORLETIXAdds"), Browsable(true)]
        public bool ShowContextMenu
        {
            get { return _showContextMenu; }
            set { _showContextMenu = value; objListView.ShowContextMenu = value; }
        }

        /// <summary>
        /// Header collection bound to the inner list and created once in the constructor. There is
        /// no setter, so Content serialization makes the designer write the collection's entries
        /// rather than assign a new collection.
        /// </summary>
        [Category("DORLETIXAdds"), Browsable(true), DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content)]
        public DorleTixListViewColHdrCol Columns
        {
            get { return _columns; }
        }

        [Category("DORLETIXAdds"), Browsable(false)]
        public int SelectedRowIndex
        {
            get
            {
                // Returns -1 when the list is empty or nothing is selected. With several items
                // selected, it returns the index of the first entry in SelectedItems.
                if (objListView.Items.Count > 0)
                {
                    if (objListView.SelectedItems.Count > 0)
                        return objListView.SelectedItems[0].Index;
                }
                return -1;
            }
        }

        [Category("DORLETIXAdds"), Browsable(true)]
        public int RowCount
        {
            // Changing this does not repaginate. Later page loads slice with the new size, but
            // TotalPages keeps the old count until DataSource is assigned again.
            get { return _rowCount; }
            set { _rowCount = value; }
        }

        [Category("DORLETIXAdds"), Browsable(true)]
        public bool SchemaRequired { get { return _schemaRequired; } set { _schemaRequired = value; objListView.SchemaRequired = value; } }

        [Category("DORLETIXAdds"), Browsable(true)]
        public System.Drawing.Point PreviousButtonPos
        {
            get { return _previousButtonPos; }
            set
            {
                // Re-places all three paging controls, because the picker and the next button are
                // laid out from the previous button's position.
                _previousButtonPos = value;
                setPagingCntrlLocations();
            }
        }

        [Category("DORLETIXAdds"), Browsable(true)]
        public PLEnums.DataSourceMode DataSourceMode
        {
            get { return _dataSourceMode; }
            set { _dataSourceMode = value; }

        }

        [Category("DORLETIXAdds"), Browsable(true)]
        public DataTable DataSource
        {
            get { return _dataSource; }
            set
            {
                _dataSource = value;
                // A null or empty table only clears the list. The page count and picker entries
                // keep their previous values. In DataSource mode the page count is the caller's
                // TotalPages, whatever the rows of one page count.
                if (_dataSource != null && _dataSource.Rows.Count > 0)
                {
                    // Example: 40 rows with RowCount 18 gives 40 / 18 = 2.22, rounded up to 3
                    // pages, the last holding 4 rows. The division is done in double so the
                    // remainder survives until rounding.
                    double pageCount = (double)_dataSource.Rows.Count / _rowCount;
                    if (_dataSourceMode == PLEnums.DataSourceMode.LocalSource)
                        _totalPages = Utils.CnvToInt(Math.Ceiling(pageCount));
                    // The picker is refilled and reset to page 1 before loading, so every newly
                    // assigned table opens on its first page.
                    LoadPagingDropDown();
                    objComboBox.ControlValue = "1";
                    setPageData();
                }
                else
                    objListView.ClearControl(true);
            }
        }

        [Category("DORLETIXAdds"), Browsable(true)]
        public int CurrentPage
        {
            get { return _currentPage; }
            // Only stores the number. It neither moves the picker nor loads a page, and
            // setPageData overwrites it from the picker on the next page change.
            set { _currentPage = value; }
        }

        [Category("DORLETIXAdds"), Browsable(true)]
        public int TotalPages
        {
            get { return _totalPages; }
            set
            {
                // Assignments count only in DataSource mode, where the caller knows the total, and
                // fill the picker with its pages. In local mode the total comes from the row count
                // and assignments are ignored.
                if (_dataSourceMode == PLEnums.DataSourceMode.DataSource)
                {
                    _totalPages = value;
                    LoadPagingDropDown();
                }
            }
        }

        [Category("DORLETIXAdds"), Browsable(true)]
        public System.Drawing.Color GradiantColor
        {
            get { return objListView.GradiantColor; }
            set { objListView.GradiantColor = value; }
        }

        [Category("DORLETIXAdds"), Browsable(true)]
        public System.Drawing.Color ListViewBackColor
        {
            get
            {
                return objListView.BackColor;
            }
            set { objListView.BackColor = value; }
        }

        [Category("DORLETIXAdds"), Browsable(true)]
        public System.Drawing.Drawing2D.LinearGradientMode GradiantColorMode
        {
            get
            {
                return objListView.GradiantColorMode;
            }
            set { objListView.GradiantColorMode = value; }
        }

        [Category("DORLETIXAdds"), Browsable(true)]
        public System.Drawing.Color SelectionBackColor
        {
            get { return objListView.SelectionBackColor; }
            set { objListView.SelectionBackColor = value; }
        }
        [Category("DORLETIXAdds"), Browsable(true)]
        public System.Drawing.Color SelectionGradiantColor
        {
            get { return objListView.SelectionGradiantColor; }
            set { objListView.SelectionGradiantColor = value; }
        }
        [Category("DORLETIXAdds"), Browsable(true)]
        public System.Drawing.Color SelectionBorderColor
        {
            get { return objListView.SelectionBorderColor; }
            set { objListView.SelectionBorderColor = value; }
        }
        /// <summary>
        /// Configures and lays out the child controls, but they join the panel only in
        /// OnCreateControl.
        /// </summary>
        public ListViewPL()
        {
            InitializeComponent();

            components = new System.ComponentModel.Container();
            _columns = new DorleTixListViewColHdrCol(objListView);
            objListView.GridLines = true;
            objListView.View = View.Details;
            tl_toolTip = new ToolTip();
            objListView.FullRowSelect = true;
            // Set before the handle exists: set in OnCreateControl, Mono re-creates the handle
            // there and the list no longer paints its rows.
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            setCntrlLocation();
            objComboBox.InstructionText = "";
            objGroupBox.Caption = "";
            objGroupBox.CornersRadius = 0;
            objListView.Location = new Point(-1, -1);
            _selectedItems = new ListView.SelectedListViewItemCollection(objListView);
            _items = new ListView.ListViewItemCollection(objListView);
            // Centres the previous button vertically in the group box, plus 3 pixels, using sizes
            // at construction time. A default 100-pixel panel gives a 71-pixel group box; with the
            // button's default 23-pixel height that is 35 - 11 + 3 = 27. OnResize does not
            // recompute it.
            _previousButtonPos = new Point(25, objGroupBox.Height / 2 - objprevBtn.Height / 2 + 3);
            // Wired here, once: OnCreateControl can run again when the handle is re-created.
            objListView.DoubleClick += new EventHandler(objListView_DoubleClick);
            objListView.KeyDown += new System.Windows.Forms.KeyEventHandler(objListView_KeyDown);
            objprevBtn.Click += new EventHandler(objprevBtn_Click);
            objnextBtn.Click += new EventHandler(objnextBtn_Click);
            objComboBox.SelectedIndexChanged += new EventHandler(objComboBox_SelectedIndexChanged);
        }

        protected override void OnCreateControl()
        {
            // Applies global settings according to the inner list's own flag; this control's
            // UseGlobalSettings is not consulted here.
            if (objListView.UseGlobalSettings == true)
                objListView.GlobalSettings();
            // Clearing first keeps a re-created handle from adding the children twice. The list is
            // added before the group box, so it is in front where the two overlap.
            this.Controls.Clear();
            setCntrlLocation();
            // Any ListViewBackColor assigned before the handle existed is replaced by white here.
            this.ListViewBackColor = System.Drawing.Color.White;
            this.Controls.Add(objListView);
            this.Controls.Add(objGroupBox);
            // Runs after setCntrlLocation so the paging strip is placed in the group box at its
            // current size.
            setPagingCntrlLocations();
            base.OnCreateControl();
        }

        private void objListView_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (ListViewKeyDown != null)
                ListViewKeyDown(sender, e);
        }

        private void objListView_DoubleClick(object sender, EventArgs e)
        {
            if (ListViewDoubleClick != null)
                ListViewDoubleClick(sender, e);
        }

        private void objComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            setPageData();
        }

        private void objnextBtn_Click(object sender, EventArgs e)
        {
            // Only moves the picker forward one page, with no bound check here; loading the page
            // is left to the picker's SelectedIndexChanged handler. In local mode setPageData
            // disables this button on the last page.
            int page = Utils.CnvToInt(objComboBox.SelectedValue);
            page++;

            objComboBox.ControlValue = page.ToString();
        }

        private void objprevBtn_Click(object sender, EventArgs e)
        {
            // Mirror of the next button; in local mode setPageData disables this one on page 1.
            int page = Utils.CnvToInt(objComboBox.SelectedValue);
            page--;
            objComboBox.ControlValue = page.ToString();
        }

        private void setPagingCntrlLocations()
        {
            objprevBtn.FlatAppearance.BorderSize = 0;
            objprevBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            objprevBtn.Image = PLRes.prev;
            objprevBtn.Size = PLRes.prev.Size;
            objprevBtn.Location = _previousButtonPos;
            objGroupBox.Controls.Add(objprevBtn);

            // Centres the picker on the previous button: the button's top, plus half its height,
            // minus half the picker's height.
            int topPos = objprevBtn.Top; 
            topPos += objprevBtn.Height / 2; 
            topPos -= objComboBox.Height / 2;

            objComboBox.Width = 65;
            // Example: a previous button at x 25 and 20 pixels wide ends at 45, so the picker
            // spans 48 to 113 and the next button starts at 115.
            objComboBox.Location = new Point(objprevBtn.Right + 3, topPos);
            objComboBox.SavingRequired = false;
            objGroupBox.Controls.Add(objComboBox);

            objnextBtn.FlatAppearance.BorderSize = 0;
            objnextBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            objnextBtn.Image = PLRes.next;
            objnextBtn.Size = PLRes.prev.Size;
            objnextBtn.Location = new Point(objComboBox.Right + 2, objprevBtn.Top);
            objGroupBox.Controls.Add(objnextBtn);
        }

        private void setCntrlLocation()
        {
            // The list takes all but 60 pixels of the panel height. The group box takes the rest
            // plus 11 and starts 12 pixels above the list's bottom, so the two overlap. With the
            // list at (-1, -1) and a 300-pixel panel, the list is 240 high with its bottom at 239,
            // and the group box starts at 227, is 71 high and ends at 298.
            objListView.Width = this.Width;
            objListView.Height = this.Height - 60;
            objGroupBox.Width = this.Width;
            objGroupBox.Height = this.Height - objListView.Height + 11;
            objGroupBox.Location = new Point(-1, objListView.Bottom - 12);
        }

        private void LoadPagingDropDown()
        {
            // Empties the picker's existing page rows when it has a table, then adds "1" to
            // TotalPages as both value and text. With TotalPages 0 the picker is left empty.
            if (objComboBox.DataSource != null)
            {
                DataTable pages = (DataTable)objComboBox.DataSource;
                pages.Rows.Clear();
            }
            for (int i = 0; i < _totalPages; i++)
                objComboBox.AddRow(Convert.ToString(i + 1), Convert.ToString(i + 1));
        }

        /// <summary>
        /// Only the list and the group box are resized; the paging controls keep their positions.
        /// </summary>
        protected override void OnResize(EventArgs eventargs)
        {
            setCntrlLocation();
            base.OnResize(eventargs);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
        {
            base.OnKeyDown(e);
        }

        private void setPageData()
        {
            // Set before the mode is checked, so PagingChanged handlers can read the new page
            // through CurrentPage.
            _currentPage = Utils.CnvToInt(objComboBox.ControlValue);
            if (_dataSourceMode == PLEnums.DataSourceMode.DataSource)
            {
                // In this mode the buttons are neither enabled nor disabled here.
                if (PagingChanged != null)
                    PagingChanged(this, System.EventArgs.Empty);
            }
            else
            {
                // Page 3 with RowCount 18 gives end 54 and start 36. With 40 rows the end is cut
                // to 40, so rows 36 to 39 load. A picker value of 0 gives end 0 and start -18, and
                // the start check below then loads an empty page instead of indexing a negative
                // row. With no data source the list is cleared.
                int endPos = Utils.CnvToInt(objComboBox.ControlValue) * _rowCount;
                int startPos = endPos - _rowCount;
                if (endPos > -1 && _dataSource != null)
                {
                    if (endPos > _dataSource.Rows.Count)
                        endPos = _dataSource.Rows.Count;
                    // Clone copies only the columns. ImportRow then copies each row of the slice
                    // into the page table, and DataSource itself is left unchanged.
                    DataTable pageTable = _dataSource.Clone();
                    if (startPos > -1)
                    {
                        for (int i = startPos; i < endPos; i++)
                            pageTable.ImportRow(_dataSource.Rows[i]);
                    }
                    objListView.LoadData(pageTable);
                }
                else
                    objListView.ClearControl(true);
                // Next is disabled on the last page and previous on page 1, so with a single page
                // both are off.
                int page = Utils.CnvToInt(objComboBox.ControlValue);
                if (page == _totalPages)
                    objnextBtn.Enabled = false;
                else
                    objnextBtn.Enabled = true;
                if (page == 1)
                    objprevBtn.Enabled = false;
                else
                    objprevBtn.Enabled = true;
            }
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #region GlobalSettings Members

        /// <summary>
        /// Sets only this panel's font and colour; the inner list's are applied in OnCreateControl
        /// through its own GlobalSettings.
        /// </summary>
        public void GlobalSettings()
        {
            if (_useGlobalFont)
                this.Font = Utils.CommonFont;
            if (_useGlobalForeColor)
                this.ForeColor = Utils.CommonForeColor;
        }

        #endregion

        #region DorleTixCom Members

        public void ClearControl(bool ClearingRequired)
        {
            ClearControl(ClearingRequired, "");
        }

        /// <summary>
        /// Empties only the list's items. DataSource, TotalPages and the picker keep their values,
        /// so the next page change loads rows again. The changed flag is reset even when nothing is
        /// cleared.
        /// </summary>
        public void ClearControl(bool ClearingRequired, String DefaultText)
        {
            if (ClearingRequired)
                objListView.Items.Clear();
            _valueChanged = false;
        }

        #endregion
    }
}
