/*
 * A lookup field for WinForms: a panel holding a code text box, a search picture button and a
 * description label, over a list (`lst_Data`) that drops down on the host form. The caller gives a
 * DataTable and names its code, description and value columns through LoadData. Typing into the
 * text box filters the table's DefaultView on the current search column and reloads the list.
 * Picking an item (Enter, double-click, or Enter with one row left) runs HideListView, which sets
 * the value. SetValue then looks the value up in the table to fill the text box and the label. The
 * chosen value, the row index and the filter state are fields shared by all the handlers, and
 * `_isLostFocus` decides whether a loss of focus closes the list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Data;
using DORLETIX;

namespace GarvaVan
{
    [ToolboxBitmap(typeof(FindControlPL), @"D:\works\dtdframe\SampleControlsV2\Resources\fulltruck.bmp")]
    [Designer("System.Windows.Forms.Design.ParentControlDesigner, System.Design", typeof(IDesigner))]
    public class FindControlPL : Panel, IPLCom, IPLComProp
    {
        #region Object Declarations

        /// <summary>
        /// The text box holds the typed search text, or the description when no label is shown. The
        /// label shows the picked row's description. Clicking the picture box opens or closes the
        /// list.
        /// </summary>
        TextBox txt_code = new TextBox();
        Label lbl_description = new Label();
        PictureBox btn_find = new PictureBox();

        
		Color _borderColor = Color.FromArgb(119, 155, 202);
		Color _ButtonBackColor = Color.Transparent;
		PLEnums.ControlSearchType _SelectedImg = PLEnums.ControlSearchType.Search;
        /// <summary>
        /// Column definitions set at design time; AddColumns turns each one into a list header.
        /// </summary>
        DorleTixColumnCollections _columns = null;
		BorderStyle _ButtonBorderStyle = BorderStyle.None;
		
		
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The drop-down list. ShowListView moves it onto the form's own control collection, so it
        /// can be drawn outside this panel's small bounds.
        /// </summary>
        ListViewNormalPL lst_Data = new ListViewNormalPL();
        
        /// <summary>
        /// Read only by ShowListView. BottomLeft, the default, leaves the list's location
        /// unchanged.
        /// </summary>
        private PLEnums.GridPosition _Position = PLEnums.GridPosition.BottomLeft;

        bool _descriptionRequired = true;
        /// <summary>
        /// Set while OnResize runs: its own Height and Width writes raise Resize again, and the
        /// guard makes those nested calls do nothing.
        /// </summary>
        bool _isLoading = false;
        /// <summary>
        /// True means a focus loss of the text box, label or list closes the list. Handlers set it
        /// false while focus moves between the text box and the list, while the mouse is over the
        /// list, and while a column is resized, so the list stays open.
        /// </summary>
        bool _isLostFocus = true;

        /// <summary>
        /// The grid cell that hosts this control, if any. When set, focus goes back to the grid
        /// after the list loses focus, and Down raises FindControlClick before opening the list.
        /// </summary>
        object _parentCell = null;
        /// <summary>
        /// The source table. Its DefaultView.RowFilter holds the current search, and the list shows
        /// the filtered copy.
        /// </summary>
        DataTable _dataSourceDt = new DataTable();
        
        /// <summary>
        /// ShowListView raises this to the control's width if it is narrower, so the list is never
        /// narrower than the field.
        /// </summary>
        int _gridWidth = 250;
        int _gridHeight = 150;

        /// <summary>
        /// -1 means no row is picked. SetValue sets it to an index in the full table; HideListView
        /// and the Enter key set it to an index in the list's rows.
        /// </summary>
        int _selectedRowIndex = -1;
        /// <summary>
        /// Column that LoadListView filters on and SetColumnBackColor tints; F3 moves it to the
        /// next column.
        /// </summary>
        int _SearchColumnIndex = 0;
        int _codeTxtWidth = 40;
        
        Color _SelectedColumnColor = Color.LightGray;

        string _CodeColumnName = "";
        string _DescriptionColumnName = "";
        string _ValueColumnName = "";
        string _listViewName = string.Empty;
       
        /// <summary>
        /// `_selectedValue` is the current value-column value. `_oldValue` is the value last set
        /// from outside, and OnLeave compares the two to mark the form changed.
        /// </summary>
        string _selectedValue = "";
        string _oldValue = "";

        /// <summary>
        /// `_backColor` stores the text box colour from before it got focus, so txt_code_LostFocus
        /// can put it back.
        /// </summary>
        Color _focusedColor = Color.WhiteSmoke;
        Color _backColor = Color.White;

        #endregion

        #region Designer Properties

        #region DORLETIXAdds

        /// <summary>
        /// Raised by the find button, and by Down inside a grid cell, before ShowListView loads the
        /// list. A handler can therefore supply data before the filter runs.
        /// </summary>
        [Category("DORLETIXAdds")]
        public event EventHandler FindControlClick;

        /// <summary>
        /// Raised each time HideListView closes the list, whether or not a row was picked.
        /// </summary>
        [Category("DORLETIXAdds")]
        public event EventHandler AfterFind;

        /// <summary>
        /// Raised only when the list's selection lands on an item, after `_selectedValue` has been
        /// updated.
        /// </summary>
        [Category("DORLETIXAdds")]
        public event EventHandler SelectedIndexChanged;

        /// <summary>
        /// Raised first on every text change, before the list is opened and refiltered.
        /// </summary>
        [Category("DORLETIXAdds")]
        public event EventHandler CodeTextChange;

        /// <summary>
        /// Raised when F5 is pressed in the text box.
        /// </summary>
        [Category("DORLETIXAdds")]
        public event EventHandler RefreshControl;

        /// <summary>
        /// Raised for every key pressed in the text box, before this control handles the key.
        /// </summary>
        [Category("DORLETIXAdds")]
        public event EventHandler FindControlKeyDown;
        
        #endregion

        #region DORLETIX
        
        bool _isMandatory = true;

        [Category("DORLETIX")]
        [DefaultValue(true)]
        public bool IsMandatory
        {
            get { return _isMandatory; }
            set { _isMandatory = value; }
        }

        /// <summary>
        /// False only when the control is mandatory and no value is chosen. An optional empty field
        /// counts as valid.
        /// </summary>
        [Category("DORLETIX"), Browsable(false), DefaultValue(true)]
        public bool IsValidOutPut
        {
            get
            {
                if (_selectedValue == string.Empty && IsMandatory)
                    return false;
                else
                    return true;
            }
        }

        /// <summary>
        /// When true, committing a pick with Enter sends a Tab keystroke, so focus moves to the
        /// next control.
        /// </summary>
        bool _smartTab = true;

        [Category("DORLETIX")]
        [DefaultValue(true)]
		public bool SmartTab
		{
            get { return _smartTab; }
			set { _smartTab = value; }
		}

        bool _savingRequired = true;

        [Category("DORLETIX")]
        [DefaultValue(true)]
        public bool SavingRequired
        {
            get { return _savingRequired; }
            set { _savingRequired = value; }
        }

        bool _clearingRequired = true;

        [Category("DORLETIX")]
        [DefaultValue(true)]
        public bool ClearingRequired
        {
            get { return _clearingRequired; }
            set { _clearingRequired = value; }
        }

        /// <summary>
        /// Set once the control or its form has recorded an edit; OnLeave then stops raising the
        /// form's change flag again. ClearControl resets it.
        /// </summary>
        bool _valueChanged = false;

        [Category("DORLETIX"), Browsable(false), DefaultValue(false)]
        public bool ValueChanged
        {
            get { return _valueChanged; }
            set { _valueChanged = value; }
        }
        
        string _errorMessage = "Please Select At-Least One Item";

        [Category("DORLETIX")]
        [DefaultValue("Please Select At-Least One Item")]
        public string ErrorMessage
        {
            get { return _errorMessage; }
            set { _errorMessage = value; }
        }

        /// <summary>
        /// Routes through SelectedValue, so setting it also sets the baseline `_oldValue` and runs
        /// the lookup.
        /// </summary>
        [Category("DORLETIX"), Browsable(false)]
        [DefaultValue(typeof(DateTime), "")]
        public string ControlValue
        {
            get
            {
                return SelectedValue;
            }
            set
            {
                SelectedValue = value;
                SetValue();
            }
        }

        string _spParameter = "";

        [Category("DORLETIX")]
        [DefaultValue("")]
        public string SpParameter
        {
            get { return _spParameter; }
            set { _spParameter = value; }
        }

        string _defaultValue = "";

        [Category("DORLETIX")]
        [DefaultValue(typeof(DateTime), "Now.ToString(\"dd-MMM-yyyy\")")]
        public string DefaultValue
        {
            get { return _defaultValue; }
            set { _defaultValue = value; }
        }

        bool _useGlobalFont = true;

        [Category("DORLETIX")]
        [DefaultValue(true)]
        public bool UseGlobalFont
        {
            get { return _useGlobalFont; }
            set { _useGlobalFont = value; }
        }

        bool _useGlobalForeColor = true;

        [Category("DORLETIX")]
        [DefaultValue(true)]
        public bool UseGlobalForeColor
        {
            get { return _useGlobalForeColor; }
            set { _useGlobalForeColor = value; }
        }

        bool _useGlobalSettings = true;

        [Category("DORLETIX")]
        [DefaultValue(true)]
        public bool UseGlobalSettings
        {
            get { return _useGlobalSettings; }
            set { _useGlobalSettings = value; }
        }


        string _themes = "Default";

        [Category("DORLETIX")]
        [DefaultValue("Default")]
        public string Themes
        {
            get { return _themes; }
            set { _themes = value; }
        }

        string _helpUrl = "";

        [Category("DORLETIX")]
        [DefaultValue("")]
        public string HelpUrl
        {
            get { return _helpUrl; }
            set { _helpUrl = value; }
        }

        string _tooltip = "";

        [Category("DORLETIX")]
        public string Tooltip
        {
            get { return _tooltip; }
            set { _tooltip = value; }
        }

        #endregion

        /// <summary>
        /// Must be a DataGridViewPL when set: lst_Data_LostFocus casts it to that type to give
        /// focus back.
        /// </summary>
        [Browsable(false)]
        [Category("DORLETIXAdds")]
        public object ParentCell
        {
            get { return _parentCell; }
            set { _parentCell = value; }
        }

        [Browsable(true)]
        [Category("DORLETIXAdds")]
        [DefaultValue(typeof(PLEnums.GridPosition), "BottomLeft")]
        public PLEnums.GridPosition Position
        {
            get { return _Position; }
            set { _Position = value; }
        }
		
		[Browsable(true)]
        [Category("DORLETIXAdds")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public DorleTixColumnCollections Columns
        {
            get { return _columns; }
            set { _columns = value; }
        }
        
        
		/// <summary>
		/// Applied to the list at once. ShowListView also uses this height to place the list above
		/// the field for the Top positions.
		/// </summary>
		[Category("DORLETIXAdds")]
        public int GridHeight
        {
            get { return _gridHeight; }
            set 
			{ 
				_gridHeight = value;
				lst_Data.Height=value;
			}
        }

        /// <summary>
        /// Getter: while a row index is set, the value is re-read from that row of the full table.
        /// When the value is empty and the open list has a highlighted item, the getter commits
        /// that item through HideListView and returns the result. Setter: the value also becomes
        /// the new baseline for OnLeave, and SetValue looks it up to fill the code and the
        /// description.
        /// </summary>
        [Category("DORLETIXAdds")]
        public string SelectedValue
        {
            get
            {
                if (_selectedRowIndex != -1)
                    _selectedValue = Utils.CnvToStr(_dataSourceDt.Rows[_selectedRowIndex][_ValueColumnName]);

                if (_selectedValue == string.Empty)
                {
                    if (lst_Data.Visible)
                    {
                        if (lst_Data.SelectedItems.Count > 0)
                            HideListView();
                    }
                    return _selectedValue;
                }
                else
                    return _selectedValue;
            }
            set 
            {
                _selectedValue = value;
                _oldValue = value;
                SetValue();
            }
        }

        /// <summary>
        /// Write-only. Writing the text raises TextChanged, which opens the list and refilters it
        /// with this text.
        /// </summary>
        [Category("DORLETIXAdds")]
        public string RowFilter
        {
            set 
            {
                txt_code.Text = value;
            }
        }

        /// <summary>
        /// Setting this also raises TextChanged, so the list opens and refilters, and any choice
        /// that does not match is cleared.
        /// </summary>
        [Category("DORLETIXAdds")]
        public string SelectedCode
        {
            get { return txt_code.Text; }
            set { txt_code.Text = value; }
        }

        [Category("DORLETIXAdds")]
        public string SelectedDescription
        {
            get { return lbl_description.Text; }
            set { lbl_description.Text = value; }
        }
        
        /// <summary>
        /// With no row picked this returns a new, unattached row with the table's schema, so
        /// callers can read columns without a null check.
        /// </summary>
        [Category("DORLETIXAdds")]
        public DataRow SelectedRow
        {
            get 
            {
                if (_selectedRowIndex > -1)
                    return _dataSourceDt.Rows[_selectedRowIndex];
                else
                    return _dataSourceDt.NewRow();
            }
        }

        /// <summary>
        /// Builds one element per column inside DsRoot, for example
        /// `&lt;DsRoot&gt;&lt;Id&gt;7&lt;/Id&gt;&lt;Name&gt;A&amp;amp;B&lt;/Name&gt;&lt;/DsRoot&gt;`.
        /// Values are escaped with SecurityElement.Escape; column names are used as they are.
        /// </summary>
        [Category("DORLETIXAdds")]
        public string SelectedXml
        {
            get
            {
                if (_selectedRowIndex > -1)
                {
                    string xml = "<DsRoot>";

                    for (int i = 0; i < _dataSourceDt.Columns.Count; i++)
                    {
                        string columnName = Utils.CnvToStr(_dataSourceDt.Columns[i].ColumnName);
                        string cellValue = Utils.CnvToStr(_dataSourceDt.Rows[_selectedRowIndex][i]);
                        xml = xml + "<" + columnName
                                        + ">" + System.Security.SecurityElement.Escape(cellValue) + "</" + columnName + ">";
                    }

                    xml += "</DsRoot>";

                    return xml;
                }
                else
                {
                    return "<DsRoot></DsRoot>";
                }
            }
        }

        /// <summary>
        /// Applied to the list at once. ShowListView may still widen it to the control's width.
        /// </summary>
        [Category("DORLETIXAdds")]
        public int GridWidth
        {
            get { return _gridWidth; }
            set 
			{ 
				_gridWidth = value;
				lst_Data.Width=value;				
			}
        }

        /// <summary>
        /// Hiding the label makes the text box fill the field (see SetLocation) and show the
        /// description rather than the code.
        /// </summary>
        [Category("DORLETIXAdds")]
        public bool DescriptionRequired
        {
            get { return _descriptionRequired; }
            set
            {
                lbl_description.Visible = value;
                lbl_description.Height = txt_code.Height;
                _descriptionRequired = value;
                SetLocation();
            }
        }
        
		[Category("DORLETIXAdds")]
		public BorderStyle ButtonBorderStyle
		{
			get
			{
                return _ButtonBorderStyle;
			}
			set
			{
                _ButtonBorderStyle = value;
                btn_find.BorderStyle = _ButtonBorderStyle;
			}
		}
		
		[Category("DORLETIXAdds")]
		public Color ButtonBackColor
		{
			get
			{
                return _ButtonBackColor;
			}
			set
			{
				_ButtonBackColor=value;
				btn_find.BackColor=_ButtonBackColor;
			}
		}
		
		[Category("DORLETIXAdds")]
		public Color BorderColor
		{
			get
			{
				return _borderColor;
			}
			set
			{
				_borderColor=value;
			}
		}
		
		/// <summary>
		/// Stored values below 30 are raised to 30, so setting 20 stores 30; the layout is redone
		/// right away.
		/// </summary>
		[Category("DORLETIXAdds")]
		public int CodeTxtWidth
		{
			get
			{
                return _codeTxtWidth;
			}
			set
			{
                _codeTxtWidth = value;
                if (_codeTxtWidth < 30)
                    _codeTxtWidth = 30;
                SetLocation();
			}
		}
		
		/// <summary>
		/// SetPic runs before SetLocation because SetLocation places the button using the width
		/// SetPic gives it.
		/// </summary>
		[Category("DORLETIXAdds")]
        [Browsable(true)]
		public PLEnums.ControlSearchType ImageType
		{
			get
			{
                return _SelectedImg;
			}
			set
			{
                SetPic(value);
                _SelectedImg = value;
				SetLocation();
			}
		}
		
		[Category("DORLETIXAdds")]
		public Color SelectedColumnColor
		{
			get
			{
				return _SelectedColumnColor;
			}
			set
			{
				_SelectedColumnColor=value;
			}
		}
		
		[Category("DORLETIXAdds")]
		public override Color BackColor
		{
			get
			{
				return base.BackColor;
			}
			set
			{
				base.BackColor=value;
			}
		}
        
        [Category("DORLETIXAdds")]
        public Color FocusedColor
        {
            get { return _focusedColor; }
            set { _focusedColor = value; }
        }

        #region DORLETIXProperties

        [Category("DORLETIXProperties")]
        public string DescriptionColumnName
        {
            get { return _DescriptionColumnName; }
            set { _DescriptionColumnName = value; }
        }

        [Category("DORLETIXProperties")]
        public string CodeColumnName
        {
            get { return _CodeColumnName; }
            set { _CodeColumnName = value; }
        }

        [Category("DORLETIXProperties")]
        public string ValueColumnName
        {
            get { return _ValueColumnName; }
            set { _ValueColumnName = value; }
        }
		
		/// <summary>
		/// When set, this name replaces the default `lst_` plus the control name. ShowListView
		/// looks the list up on the form by this name.
		/// </summary>
		[Category("DORLETIXProperties")]
		[Browsable(false)]
        public string ListViewName
		{
        	get { return _listViewName; }
			set { _listViewName = value; }
        }
        
        #endregion

        #endregion

        #region Constructors
        /// <summary>
        /// The child controls are added here, but their event handlers are wired in
        /// OnCreateControl. The size set last goes through OnResize, which sets the height from the
        /// text box.
        /// </summary>
        public FindControlPL()
        {
            components = new System.ComponentModel.Container();

            Controls.Add(txt_code);
            Controls.Add(btn_find);
            Controls.Add(lbl_description);

            lbl_description.AutoSize = false;
            lbl_description.Size = new Size(30, txt_code.Height);
            btn_find.Size = new Size(17, 17);
            
            _columns = new DorleTixColumnCollections();

            btn_find.BackColor = _ButtonBackColor;
            txt_code.BorderStyle = BorderStyle.None;
            lbl_description.BorderStyle = BorderStyle.None;
            btn_find.Image = DORLETIX.PLRes.Search;

            this.BackColor = Color.White;
            btn_find.Cursor = Cursors.Hand;
            btn_find.BorderStyle = _ButtonBorderStyle;

            this.BackColor = Color.White;
            this.Size = new Size(170, 20);
        }
        #endregion Constructors

        #region Protected/Private Methods

        protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
        {
            base.OnPreviewKeyDown(e);
        }
        
		/// <summary>
		/// Runs when the control is first created. It applies the global font and colour, lays out
		/// the children, names the list, wires every handler, builds the list columns, and finally
		/// hides the list.
		/// </summary>
		protected override void OnCreateControl()
        {
            if (_useGlobalSettings)
                GlobalSettings();
            lst_Data.UseGlobalSettings = false;
            SetLocation();

            lst_Data.Font = new Font("Arial", 11);

            // ShowListView finds the list on the form by this name, so two of these controls on
            // one form need different names.
            if (_listViewName != string.Empty)
                lst_Data.Name = _listViewName;
            else
                lst_Data.Name = "lst_" + this.Name;

            lst_Data.Font = new Font("Arial", 11);
            lst_Data.SmartTab = _smartTab;

            lbl_description.AutoSize = false;
            lst_Data.MultiSelect = false;
            // HideListView reads the picked row by column name, so a column that is blank in every
            // listed row must come back too: the list's rows go through XML with their schema.
            lst_Data.SchemaRequired = true;

            // Wired here rather than in the constructor, so each handler is attached once, when
            // the control is created.
            btn_find.Click += new System.EventHandler(btn_find_Click);
            txt_code.KeyDown += new System.Windows.Forms.KeyEventHandler(txt_code_KeyDown);
            txt_code.TextChanged += new EventHandler(txt_code_TextChanged);
            txt_code.LostFocus += new EventHandler(txt_code_LostFocus);
            txt_code.GotFocus += new EventHandler(txt_code_GotFocus);
            txt_code.VisibleChanged += new EventHandler(txt_code_VisibleChanged);

       
            lbl_description.KeyDown += new System.Windows.Forms.KeyEventHandler(lbl_description_KeyDown);
            lbl_description.LostFocus += new EventHandler(lbl_description_LostFocus);
            lbl_description.GotFocus += new EventHandler(lbl_description_GotFocus);
       
            
            lst_Data.GotFocus += new EventHandler(lst_Data_GotFocus);
            lst_Data.KeyDown += new System.Windows.Forms.KeyEventHandler(lst_Data_KeyDown);
            lst_Data.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(lst_Data_MouseDoubleClick);
            lst_Data.MouseEnter += new EventHandler(lst_Data_MouseEnter);
            lst_Data.ColumnWidthChanged += new ColumnWidthChangedEventHandler(lst_Data_ColumnWidthChanged);
            lst_Data.LostFocus += new EventHandler(lst_Data_LostFocus);
            lst_Data.MouseLeave += new EventHandler(lst_Data_MouseLeave);
            lst_Data.SelectedIndexChanged += new EventHandler(lst_Data_SelectedIndexChanged);
            // Only a warning: creation goes on, and the list gets no columns.
            if (_columns.Count == 0)
                MessageBox.Show("Please Add Columns in " + this.Name);

            AddColumns();

            base.OnCreateControl();
            SetGridViewVisiblity(false);
        }

        void lst_Data_KeyUp(object sender, KeyEventArgs e)
        {
            
        }

        void txt_code_VisibleChanged(object sender, EventArgs e)
        {
        }

		/// <summary>
		/// Clears the list's items and columns first, so calling it again rebuilds the headers from
		/// `_columns` rather than adding to them.
		/// </summary>
		internal void AddColumns()
        {
            lst_Data.Items.Clear();
            lst_Data.Columns.Clear();

            for (int i = 0; i < _columns.Count; i++)
            {
                DorleTixColumnProp column = _columns[i];
                DorleTixListViewColHdr header = new DorleTixListViewColHdr();

                header.DataColumnName = column.DataPropertyName;
                header.DataType = column.DataType;
                header.FormatString = column.FormatString;
                header.ReqdForSave = column.ReqdForSave;
                header.Resizable = column.Resizable;
                header.TextAlign = column.TextAlignment;
                header.Width = column.Width;
                header.Text = column.ColumnCaption;

                lst_Data.Columns.Add(header);
            }
        }

        /// <summary>
        /// Shows the label again whenever the control becomes visible.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            if (this.Visible)
                lbl_description.Visible = true;
            else
            {
            }
            base.OnVisibleChanged(e);
        }

        /// <summary>
        /// Fixes the height to the text box height plus 6 and enforces a minimum width, then lays
        /// out the children.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            if (!_isLoading)
            {
                _isLoading = true;
                int imgWidth = 17;
                this.Height = txt_code.Height + 6;
                // Example: with `_codeTxtWidth` 40 and width 80, w is 80 − 62 = 18, below 30, so
                // the width becomes 40 + 30 + 17 = 87.
                int w = this.Width - (_codeTxtWidth + imgWidth +5);

                if (w < 30)
                    this.Width = _codeTxtWidth + 30 + imgWidth;

                SetLocation();

                base.OnResize(e);
                _isLoading = false;
            }
        }

        /// <summary>
        /// Draws a 1-pixel border in `_borderColor` just inside the panel's edges, after the base
        /// paint.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Graphics g = e.Graphics;

            Pen p = new Pen(_borderColor);
            p.Width = 1f;
            g.DrawLine(p, 1, 1, this.Width - 1, 1);
            g.DrawLine(p, this.Width - 1, 1, this.Width - 1, this.Height - 1);
            g.DrawLine(p, this.Width - 1, this.Height - 1, 1, this.Height - 1);
            g.DrawLine(p, 1, this.Height - 1, 1, 1);
            p.Dispose();
        }

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Picks up a change already flagged on the form, so OnLeave does not flag it again. The
        /// host form must be a MasterForm: any other form fails the cast, and no form at all fails
        /// on null. Focus is then passed to the text box.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            if (!_valueChanged)
            {
                MasterForm form = (MasterForm)this.FindForm();
                if (form.ValueChangedStatus)
                    _valueChanged = true;
            }
            txt_code.Focus();
            
            base.OnGotFocus(e);
        }

        /// <summary>
        /// When the value differs from the baseline and no change is recorded yet, the form and
        /// this control are flagged as changed. Changing an existing value, rather than filling an
        /// empty one, also recolours the text. Errors from the form cast are swallowed.
        /// </summary>
        protected override void OnLeave(EventArgs e)
        {
            if (_oldValue != _selectedValue && _savingRequired && !_valueChanged)
            {
                if (_oldValue != "")
                    this.ForeColor = Utils.TextEditColor();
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

            base.OnLeave(e);
        }

        #endregion


        #region Text Box Events

        /// <summary>
        /// Closes the list (committing any highlighted item) only when `_isLostFocus` allows it,
        /// then restores the colours saved on focus. Exceptions are swallowed.
        /// </summary>
        void txt_code_LostFocus(object sender, EventArgs e)
        {
            try
            {
                if (lst_Data.Visible && _isLostFocus)
                    HideListView();
                txt_code.BackColor = _backColor;
                lbl_description.BackColor = _backColor;
            }
            catch { }
        }

        /// <summary>
        /// Every edit opens the list and refilters it. The current choice is kept only while the
        /// one row left is that choice, as when SetValue writes its code; any other edit clears
        /// it. Enter then takes a single row left.
        /// </summary>
        private void txt_code_TextChanged(object sender, EventArgs e)
        {
            if (CodeTextChange != null)
                CodeTextChange(sender, e);
            if (!lst_Data.Visible)
                ShowListView();
            LoadListView();

            if (lst_Data.Visible && (lst_Data.Items.Count != 1 || Utils.CnvToStr(_dataSourceDt.DefaultView[0][_ValueColumnName]) != _selectedValue))
            {
                _selectedValue = "";
                lbl_description.Text = "";
                _selectedRowIndex = -1;
                _selectedValue = "";
            }
        }

        /// <summary>
        /// Saves the current back colour before painting the focus colour, so the lost-focus
        /// handler can restore it.
        /// </summary>
        void txt_code_GotFocus(object sender, EventArgs e)
        {
            _backColor = txt_code.BackColor;
            txt_code.BackColor = FocusedColor;
            lbl_description.BackColor = FocusedColor;
            _isLostFocus = true;
        }

        /// <summary>
        /// Keyboard handling for the field. Enter commits, Escape closes, F3 moves the search
        /// column, F4 toggles the list, Backspace and Delete clear the choice, Down moves into the
        /// list, and F5 asks for a refresh.
        /// </summary>
        private void txt_code_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (FindControlKeyDown != null)
                FindControlKeyDown(sender, e);
            if (e.KeyCode == Keys.Escape)
            {
                SetGridViewVisiblity(false);
                txt_code.Focus();
            }
            else if (e.KeyCode == Keys.Enter)
            {
                // With exactly one row left after filtering, Enter takes it, even if it is not
                // highlighted.
                if (lst_Data.Visible && lst_Data.Items.Count == 1)
                {
                    lst_Data.Items[0].Selected = true;
                    _selectedRowIndex = 0;
                    HideListView();
                    if (_smartTab)
                        SendKeys.Send("{Tab}");
                }
                else if (_selectedValue == string.Empty && txt_code.Text.Trim() != "")
                {
                    // Text is typed but no row is picked: Enter only clears the description and
                    // keeps focus in the field.
                    lbl_description.Text = "";
                    _selectedRowIndex = -1;
                }
                else
                {
                    if (lst_Data.Visible)
                        HideListView();
                    if (_smartTab)
                        SendKeys.Send("{Tab}");
                }
            }
            else if (e.KeyCode == Keys.F3)
            {
                // Moves the tint and the filter to the next column. While the list is open the
                // text is also cleared, and the clear raises TextChanged, which refilters on the
                // new column.
                SetLstBackColor();
                if (GetGridViewVisiblity())
                {
                    txt_code.Text = "";
                    lbl_description.Text = "";
                    _selectedValue = "";
                    _selectedRowIndex = -1;
                }
            }
            else if (e.KeyCode == Keys.F4)
            {
                // F4 toggles the list; closing it this way commits any highlighted item.
                if (lst_Data.Visible)
                    HideListView();
                else
                    ShowListView();
            }
            else if (e.KeyCode == Keys.Back)
            {
                // Clears the choice but leaves the text. The edit the key then makes refilters
                // through TextChanged.
                if (_selectedValue != "")
                {
                    _selectedValue = "";
                    lbl_description.Text = "";
                    _selectedRowIndex = -1;
                    _selectedValue = "";
                }
            }
            else if (e.KeyCode == Keys.Delete)
            {
                // With a choice made, the text is cleared as well; otherwise only the selection
                // state is reset.
                if (_selectedValue != "")
                {
                    _selectedValue = "";
                    txt_code.Text = "";
                }
                
                _selectedRowIndex = -1;
                _selectedValue = "";
                lbl_description.Text = "";
            }
            else if (e.KeyCode == Keys.Down)
            {
                // Inside a grid cell, FindControlClick is raised before the list opens. Outside
                // one, the list just opens if it is hidden.
                if (_parentCell != null && !lst_Data.Visible)
                {
                    if (!lst_Data.Visible)
                    {
                        if (FindControlClick != null)
                            FindControlClick(sender, e);

                        ShowListView();
                    }
                    else
                        SetGridViewVisiblity(false);
                    txt_code.Focus();
                }
                else if (!lst_Data.Visible)
                    ShowListView();
                // `_isLostFocus` is cleared before focus moves into the list, so the text box's
                // lost-focus handler does not close the list.
                if (lst_Data.Items.Count > 0)
                {
                    _isLostFocus = false;
                    lst_Data.Items[0].Selected = true;
                    lst_Data.Items[0].Focused = true;
                    lst_Data.Focus();
                }
            }
            else if (e.KeyCode == Keys.F5)
            {
                if (this.RefreshControl != null)
                    RefreshControl(this, e);
            }
        }

        #endregion

        #region Text Box Events

        /// <summary>
        /// Label focus handlers: losing focus closes the list unless `_isLostFocus` was cleared.
        /// </summary>
        void lbl_description_GotFocus(object sender, EventArgs e)
        {
            _isLostFocus = true;
        }

        void lbl_description_LostFocus(object sender, EventArgs e)
        {
            if (_isLostFocus)
                SetGridViewVisiblity(false);
        }

        /// <summary>
        /// Escape on the label closes the list and returns focus to the text box.
        /// </summary>
        private void lbl_description_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                SetGridViewVisiblity(false);
                txt_code.Focus();
            }
        }

        #endregion

        #region List Events

        /// <summary>
        /// After the list may be hidden, focus goes back to the host grid if this control sits in a
        /// grid cell.
        /// </summary>
        void lst_Data_LostFocus(object sender, EventArgs e)
        {
            if (_isLostFocus)
                SetGridViewVisiblity(false);
            if (_parentCell != null)
            {
                DataGridViewPL grid = (DataGridViewPL)_parentCell;
                grid.Focus();
            }
        }

        void lst_Data_GotFocus(object sender, EventArgs e)
        {
            _isLostFocus = true;
        }

        /// <summary>
        /// A double-click commits the clicked item and closes the list.
        /// </summary>
        void lst_Data_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            HideListView();
        }

        void lst_Data_SelectedIndexChanged(object sender, EventArgs e)
        {
            // ListView raises this event when an item is deselected as well. The value and the
            // event only follow a new selection. The list shows the filtered rows, so the index
            // is read in the filtered view.
            if (lst_Data.SelectedItems.Count > 0)
            {
                int selectedIndex = lst_Data.SelectedItems[0].Index;
                _selectedValue = Utils.CnvToStr(_dataSourceDt.DefaultView[selectedIndex][_ValueColumnName]);
                if (SelectedIndexChanged != null)
                    SelectedIndexChanged(sender, e);
            }
        }

        /// <summary>
        /// Enter commits and, with SmartTab, tabs on. Escape closes the list without committing.
        /// </summary>
        void lst_Data_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                HideListView();
                if (_smartTab)
                    SendKeys.Send("{Tab}");
            }
            else if (e.KeyCode == Keys.Escape)
            {
                SetGridViewVisiblity(false);
                txt_code.Focus();
            }
            else if (e.KeyCode == Keys.Up)
            {
                // Up on the first item returns focus to the text box and drops the highlight.
                // `_isLostFocus` is cleared first so the list stays open.
                if (lst_Data.SelectedItems.Count > 0)
                {
                    if (lst_Data.SelectedItems[0].Index == 0)
                    {
                        _isLostFocus = false;
                        txt_code.Focus();
                        lst_Data.SelectedItems.Clear();
                        _selectedRowIndex = -1;
                    }
                }
            }
        }

        /// <summary>
        /// Mouse and column-resize handlers: while the pointer is over the list, or a column is
        /// being resized, focus moves do not close it.
        /// </summary>
        void lst_Data_MouseLeave(object sender, EventArgs e)
        {
            _isLostFocus = true;
        }

        void lst_Data_MouseEnter(object sender, EventArgs e)
        {
            _isLostFocus = false;
        }

        void lst_Data_ColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
        {
            _isLostFocus = false;
        }
        #endregion

        #region Button Events

        /// <summary>
        /// The button toggles the list. FindControlClick fires only when opening, before
        /// ShowListView loads data.
        /// </summary>
        private void btn_find_Click(object sender, System.EventArgs e)
        {
            if (!lst_Data.Visible)
            {
                if (FindControlClick != null)
                    FindControlClick(sender, e);

                ShowListView();
            }
            else
                SetGridViewVisiblity(false);
            txt_code.Focus();
        }
        #endregion

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        /// <summary>
        /// Opens the list under (or beside) the field. It sizes the list, refilters it from the
        /// current text, tints the search column, places the list on the form, and highlights the
        /// item for the current value.
        /// </summary>
        private void ShowListView()
        {
            // Example: with the control 170 wide and GridWidth 150, `_gridWidth` becomes 170.
            if (_gridWidth < this.Width)
                _gridWidth = this.Width;
            Form form = this.FindForm();
            // Looked up before the list is first added, to learn whether it is already on the
            // form.
            Control[] foundLists = form.Controls.Find(lst_Data.Name, true);
            lst_Data.Width = _gridWidth;
            Point pt = Utils.GetControlLocation(this);
            LoadListView();
            // Offsets from the control's location. The Right cases align the list's right edge
            // with the field's right edge; the Top cases move it up by the field height plus the
            // list height.
            switch (_Position)
            {
                case PLEnums.GridPosition.BottomRight:
                    pt.X = pt.X + this.Width - lst_Data.Width;
                    break;
                case PLEnums.GridPosition.TopLeft:
                    pt.Y = pt.Y - this.Height - lst_Data.Height ;
                    break;
                case PLEnums.GridPosition.TopRight:
                    pt.X = pt.X + this.Width - lst_Data.Width;
                    pt.Y = pt.Y - this.Height - lst_Data.Height ;
                    break;
            }
            SetColumnBackColor(_SearchColumnIndex);
            // If found, the list is taken off this panel's collection and added to the form, so it
            // draws on top of sibling controls.
            if (foundLists != null && foundLists.Length > 0)
            {
                lst_Data.Location = pt;
                if (form.Controls.Find(lst_Data.Name, true).Length > 0)
                {
                    this.Controls.Remove(form.Controls.Find(lst_Data.Name, true)[0]);
                    form.Controls.Add(lst_Data);
                }
                SetGridViewVisiblity(true);
                lst_Data.BringToFront();
            }
            else
            {
                lst_Data.Location = pt;
                form.Controls.Add(lst_Data);
                SetGridViewVisiblity(true);
                lst_Data.BringToFront();
                txt_code.Focus();
            }
            // Highlights the row whose value column matches the current value, ignoring case, and
            // scrolls it into view. Only the first match is used.
            lst_Data.SelectedIndices.Clear();
            if (_selectedValue.Trim() != "")
            {
                int valueColumnIndex = lst_Data.GetColumnIndex(_ValueColumnName);
                for (int i = 0; i < lst_Data.Items.Count; i++)
                {
                    if (lst_Data.Items[i].SubItems[valueColumnIndex].Text.ToUpper() == _selectedValue.ToUpper())
                    {
                        // Cleared so the focus changes that follow do not close the list straight
                        // away.
                        _isLostFocus = false;
                        lst_Data.Items[i].Selected = true;
                        lst_Data.Items[i].Focused = true;
                        lst_Data.Items[i].EnsureVisible();
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Commits the highlighted list item. The value is read from the list's own table using the
        /// item index. SetValue then fills the code and description. _oldValue is left as it was,
        /// so OnLeave marks the form changed after a pick. AfterFind is raised every time the list
        /// closes this way, even when no row was chosen.
        /// </summary>
        private void HideListView()
        {
            // The index comes from the list item, so it refers to the list's filtered rows, not to
            // `_dataSourceDt`.
            if (lst_Data.SelectedItems.Count > 0)
                _selectedRowIndex = lst_Data.SelectedItems[0].Index;
            if (_selectedRowIndex > -1)
            {
                // The list's own table holds the same filtered rows as the items, so the item
                // index addresses the right row here.
                DataTable listTable = lst_Data.GetDataTable();
                if (listTable != null && listTable.Rows.Count > 0)
                {
                    if (_dataSourceDt.Columns.Contains(_ValueColumnName))
                        _selectedValue = Utils.CnvToStr(listTable.Rows[_selectedRowIndex][_ValueColumnName]);
                    string strCode = string.Empty;
                    string str = string.Empty;
                    if (lbl_description.Visible)
                    {
                        if (_dataSourceDt.Columns.Contains(_DescriptionColumnName))
                            str = Utils.CnvToStr(listTable.Rows[_selectedRowIndex][_DescriptionColumnName]);
                    }

                    if (lbl_description.Visible && _dataSourceDt.Columns.Contains(_CodeColumnName))
                        strCode = Utils.CnvToStr(listTable.Rows[_selectedRowIndex][_CodeColumnName]);
                    else
                        strCode = Utils.CnvToStr(listTable.Rows[_selectedRowIndex][_DescriptionColumnName]);

                    SetValue();
                    txt_code.Focus();
                }
            }
            SetGridViewVisiblity(false);
            if (AfterFind != null)
                AfterFind(this, EventArgs.Empty);
        }

        /// <summary>
        /// Does nothing while no description column is named. Otherwise it looks `_selectedValue`
        /// up in the full table and fills the text box, the label and the row index, or clears the
        /// value when nothing matches. It always ends with the list hidden, since writing the text
        /// may have opened it.
        /// </summary>
        private void SetValue()
        {
            if (_DescriptionColumnName != "")
            {
                if (_descriptionRequired)
                    lbl_description.Visible = true;
                lbl_description.BackColor = Color.White;
                // The value is quoted as a string literal and apostrophes are doubled, so "O'Neil"
                // becomes ValueCol = 'O''Neil'. Only the first matching row is used. Before data
                // is loaded no row matches.
                string str = _ValueColumnName + " = '" + (_selectedValue ?? "").Replace("'", "''") + "'";
                DataRow[] rowCol = _dataSourceDt.Columns.Contains(_ValueColumnName) ? _dataSourceDt.Select(str) : new DataRow[0];
                if (rowCol.Length > 0)
                {
                    // With a description shown, the text box gets the code column. Without one,
                    // the text box is the only display, so it gets the description. It is written
                    // first: its TextChanged clears a choice that the lines below then make.
                    if (_descriptionRequired && _dataSourceDt.Columns.Contains(_CodeColumnName))
                        txt_code.Text = Utils.CnvToStr(rowCol[0][_CodeColumnName]);
                    else
                        if (_dataSourceDt.Columns.Contains(_DescriptionColumnName))
                            txt_code.Text = Utils.CnvToStr(rowCol[0][_DescriptionColumnName]);
                    // Stored as an index into the full table, matching how the SelectedValue and
                    // SelectedRow getters read it.
                    _selectedRowIndex = _dataSourceDt.Rows.IndexOf(rowCol[0]);
                    if (_descriptionRequired)
                    {
                        if (_dataSourceDt.Columns.Contains(_DescriptionColumnName))
                            lbl_description.Text = Utils.CnvToStr(rowCol[0][_DescriptionColumnName]);
                    }

                    if (_dataSourceDt.Columns.Contains(_ValueColumnName))
                        _selectedValue = Utils.CnvToStr(rowCol[0][_ValueColumnName]);
                }
                else
                {
                    _selectedValue = "";
                    _selectedRowIndex = -1;
                }
                SetGridViewVisiblity(false);
            }
        }

        /// <summary>
        /// Paints the old search column white in every row and the new one in SelectedColumnColor,
        /// skipping zero-width columns. The result becomes the new search column.
        /// </summary>
        private void SetColumnBackColor(int ColumnIndex)
        {
            if (lst_Data.Items.Count > 0)
            {
                if (_SearchColumnIndex == -1)
                    _SearchColumnIndex = 0;
                if (ColumnIndex == -1)
                    ColumnIndex = 0;
            }
            ColumnIndex = getNextVisibleColumn(ColumnIndex);
            for (int i = 0; i < lst_Data.Items.Count; i++)
            {
                // The previous column is reset before the new one is tinted, so only one column
                // stays tinted.
                lst_Data.Items[i].SubItems[_SearchColumnIndex].BackColor = Color.White;
                lst_Data.Items[i].SubItems[ColumnIndex].BackColor = _SelectedColumnColor;
            }
            _SearchColumnIndex = ColumnIndex;
        }

        /// <summary>
        /// Steps right past columns with zero width, so a hidden column is never the search column.
        /// Example: if column 1 has width 0, index 1 becomes 2.
        /// </summary>
        private int getNextVisibleColumn(int ColumnIndex)
        {
            if (lst_Data.Columns.Count > 0 && lst_Data.Columns[ColumnIndex].Width == 0)
            {
                ColumnIndex++;
                ColumnIndex = getNextVisibleColumn(ColumnIndex);
            }
            return ColumnIndex;
        }

        /// <summary>
        /// Builds the DefaultView row filter from the text box and the search column, then loads
        /// the filtered copy into the list. If the code, description or value column is missing, it
        /// shows a warning and leaves the list unchanged.
        /// </summary>
        private void LoadListView()
        {
            string columnName = "";
            string str = txt_code.Text;
            // Apostrophes are doubled and `[` becomes a space, so text `O'B` becomes `Name like
            // 'O''B%'`.
            str = str.Replace("'", "''");
            str = str.Replace("[", " ");
            // The code column is needed only when the label is shown, since only then does the
            // text box show codes.
            if (!_dataSourceDt.Columns.Contains(_CodeColumnName) && _descriptionRequired)
            {
                MessageBoxPL.Show("Code Column Name Not Found in Datasource", "Alert",
                MessageBoxPL.PLMessageBoxButtons.OK, MessageBoxPL.PLMessageBoxIcon.Warning);
            }               
            else if (!_dataSourceDt.Columns.Contains(_DescriptionColumnName))
            {
                MessageBoxPL.Show("Description Column Not Found in Datasource", "Alert",
                MessageBoxPL.PLMessageBoxButtons.OK, MessageBoxPL.PLMessageBoxIcon.Warning);
            }
            else if (!_dataSourceDt.Columns.Contains(_ValueColumnName))
            {
                MessageBoxPL.Show("Description Value Not Found in Datasource", "Alert",
                MessageBoxPL.PLMessageBoxButtons.OK, MessageBoxPL.PLMessageBoxIcon.Warning);
            }
            else
                if (lst_Data.Columns.Count > 0)
                {
                    if (lbl_description.Visible)
                    {
                       columnName = lst_Data.Columns[_SearchColumnIndex].DataColumnName;
                       
                       // Integer columns match exactly: text `12` gives `Id in( 12 )`. Non-numeric
                       // or empty text leaves the previous filter in place.
                       if (_dataSourceDt.Columns[columnName].DataType.Name.ToUpper().StartsWith("INT"))
			{
				if (txt_code.Text.Trim() != "" &&  DORLETIX.Utils.IsDouble(txt_code.Text))
					_dataSourceDt.DefaultView.RowFilter = columnName + " in( " + str+ ")  ";
			}
			else
				_dataSourceDt.DefaultView.RowFilter = columnName+ " like '" + str + "%'";
                    }
                    else
                    {
                        columnName = lst_Data.Columns[_SearchColumnIndex].DataColumnName;


                       if (_dataSourceDt.Columns[columnName].DataType.Name.ToUpper().StartsWith("INT"))
			{
				if (txt_code.Text.Trim() != "" &&  DORLETIX.Utils.IsDouble(txt_code.Text))
					_dataSourceDt.DefaultView.RowFilter = columnName + " in( " + str+ ")  ";
			}
			else
			{
				columnName = lst_Data.Columns[_SearchColumnIndex].DataColumnName;
				_dataSourceDt.DefaultView.RowFilter = columnName+ " like '" + str + "%'";
			}
                    }
                    
                    // The list gets a copy of the filtered rows, so its item indexes line up with
                    // this copy, not with the full table.
                    DataTable dt = _dataSourceDt.DefaultView.ToTable();
                    lst_Data.LoadData(dt);
                    SetColumnBackColor(_SearchColumnIndex);

                    txt_code.Focus();
                }
        }

        /// <summary>
        /// Sets the button image for the chosen type and sizes the button to that bitmap's width.
        /// Types not listed keep the current image.
        /// </summary>
        private void SetPic(PLEnums.ControlSearchType PictureType)
        {
            if (PictureType == PLEnums.ControlSearchType.TypeAndSearch)
            {
                btn_find.Image = DORLETIX.PLRes.hand;
                btn_find.Width = DORLETIX.PLRes.hand.Width;
            }
            else if (PictureType == PLEnums.ControlSearchType.Address)
            {
                btn_find.Image = DORLETIX.PLRes.PostCode;
                btn_find.Width = DORLETIX.PLRes.PostCode.Width;

            }
            else if (PictureType == PLEnums.ControlSearchType.Dollar)
            {
                btn_find.Image = DORLETIX.PLRes.dollar;
                btn_find.Width = DORLETIX.PLRes.dollar.Width;
            }
            else if (PictureType == PLEnums.ControlSearchType.Package)
            {
                btn_find.Image = DORLETIX.PLRes.Package;
                btn_find.Width = DORLETIX.PLRes.Package.Width;
            }
            else if (PictureType == PLEnums.ControlSearchType.Pound)
            {
                btn_find.Image = DORLETIX.PLRes.pound;
                btn_find.Width = DORLETIX.PLRes.pound.Width;
            }
            else if (PictureType == PLEnums.ControlSearchType.Search)
            {
                btn_find.Image = DORLETIX.PLRes.Search;
                btn_find.Width = DORLETIX.PLRes.Search.Width;
            }
            else if (PictureType == PLEnums.ControlSearchType.Service)
            {
                btn_find.Image = DORLETIX.PLRes.Service;
                btn_find.Width = DORLETIX.PLRes.Service.Width;
            }
            else if (PictureType == PLEnums.ControlSearchType.User)
            {
                btn_find.Image = DORLETIX.PLRes.user;
                btn_find.Width = DORLETIX.PLRes.user.Width;
            }
            else if (PictureType == PLEnums.ControlSearchType.Walkin)
            {
                btn_find.Image = DORLETIX.PLRes.WalkIn;
                btn_find.Width = DORLETIX.PLRes.WalkIn.Width;
            }
            else if (PictureType == PLEnums.ControlSearchType.TruckOut)
            {
                btn_find.Image = DORLETIX.PLRes.truck;
                btn_find.Width = DORLETIX.PLRes.truck.Width;
            }
            else if (PictureType == PLEnums.ControlSearchType.TruckIn)
            {
                btn_find.Image = DORLETIX.PLRes.fulltruck;
                btn_find.Width = DORLETIX.PLRes.fulltruck.Width;
            }
        }
        
        /// <summary>
        /// Lays out the children left to right: the text box at x = 3, the button right after it,
        /// then the label after the button, all centred vertically. Without a label, the text box
        /// fills the width left over by the button.
        /// </summary>
        private void SetLocation()
        {
            int imgWidth = btn_find.Width;
            int y = (this.Height - txt_code.Height) / 2;
            // Example: width 170, `_codeTxtWidth` 40 and a 17-wide button give a label width of
            // 170 − 57 − 8 = 105.
            int w = this.Width - (_codeTxtWidth + imgWidth) - 8;

            lbl_description.Height = txt_code.Height;
            if (_descriptionRequired)
            {
                txt_code.Width = _codeTxtWidth;
                lbl_description.Width = w;             
                lbl_description.Location = new Point(btn_find.Right + 2 , y);
            }
            else
            {
                lbl_description.Top = txt_code.Top;
                txt_code.Width = this.Width - (imgWidth + 6);
            }
			btn_find.Size = new Size(imgWidth, txt_code.Height);
            txt_code.Location = new Point(3, y);
            btn_find.Location = new Point(txt_code.Right + 1, y);
            btn_find.SizeMode = PictureBoxSizeMode.CenterImage;
            BorderColor = Color.Green;
        }
        
        /// <summary>
        /// F3 cycling: from the last column it wraps to 0 (with 3 columns, index 2 becomes 0).
        /// Otherwise it moves on one column while the list is open, or repaints the same column
        /// while it is hidden.
        /// </summary>
        private void SetLstBackColor()
        {
                if (lst_Data.Columns.Count > 0)
                {
                    if (lst_Data.Columns.Count == (_SearchColumnIndex + 1))
                        SetColumnBackColor(0);
                    else
                    {
                        if (!GetGridViewVisiblity())
                            SetColumnBackColor(_SearchColumnIndex);
                        else
                            SetColumnBackColor(_SearchColumnIndex + 1);
                    }
                }
        }

        private bool GetGridViewVisiblity()
        {
            return lst_Data.Visible;
        }
        private void SetGridViewVisiblity(bool Status)
        {
            lst_Data.Visible = Status;
        }
        #endregion Public Methods
        #region Control Specific Public Methods

        /// <summary>
        /// Passes the row to the list; ClearControl later removes appended rows through
        /// RemoveAppendedRows.
        /// </summary>
        public void AppendRow(DataRow RowValue, bool Visible)
        {
            lst_Data.AppendRow(RowValue, Visible);
        }

        /// <summary>
        /// Reads the first table of a DataSet built from XML. Nothing changes, not even the column
        /// names, when that table is missing or has no columns.
        /// </summary>
        public void LoadData(string DataSetXml, string CodeColumnName, string DescriptionColumnName, string ValueMemberColumnName)
        {
            DataSet dataSet = Utils.CnvXMLToDataSet(DataSetXml);
            DataTable dataTable = Utils.GetDataTable(dataSet, 0);
            if (dataTable != null && dataTable.Columns.Count > 0)
            {
                _CodeColumnName = CodeColumnName;
                _DescriptionColumnName = DescriptionColumnName;
                _ValueColumnName = ValueMemberColumnName;
                LoadData(dataTable);
            }
        }
        
        /// <summary>
        /// Like the name overload, but the three columns are given by position, for example 0, 1,
        /// 0, and mapped to names before loading.
        /// </summary>
        public void LoadData(string DataSetXml, int CodeColumnIndex, int DescriptionColumnIndex, int ValueMemberColumnIndex)
        {
            DataSet dataSet = Utils.CnvXMLToDataSet(DataSetXml);
            DataTable dataTable = Utils.GetDataTable(dataSet, 0);
            if (dataTable != null && dataTable.Columns.Count > 0)
            {
                _CodeColumnName = dataTable.Columns[CodeColumnIndex].ColumnName;
                _DescriptionColumnName = dataTable.Columns[DescriptionColumnIndex].ColumnName;
                _ValueColumnName = dataTable.Columns[ValueMemberColumnIndex].ColumnName;
                LoadData(dataTable);
            }
        }

        public void LoadData(DataTable DataSourceTable, string CodeColumnName, string DescriptionColumnName, string ValueMemberColumnName)
        {
            if (DataSourceTable != null && DataSourceTable.Columns.Count > 0)
            {
                _CodeColumnName = CodeColumnName;
                _DescriptionColumnName = DescriptionColumnName;
                _ValueColumnName = ValueMemberColumnName;
                LoadData(DataSourceTable);
            }
        }
        
        public void LoadData(DataTable DataSourceTable, int CodeColumnIndex, int DescriptionColumnIndex, int ValueMemberColumnIndex)
        {
            if (DataSourceTable != null && DataSourceTable.Columns.Count > 0)
            {
                _CodeColumnName = DataSourceTable.Columns[CodeColumnIndex].ColumnName;
                _DescriptionColumnName = DataSourceTable.Columns[DescriptionColumnIndex].ColumnName;
                _ValueColumnName = DataSourceTable.Columns[ValueMemberColumnIndex].ColumnName;
                LoadData(DataSourceTable);
            }
        }
		
		/// <summary>
		/// Stores the table and gives it to the list. The text is not refiltered until the list is
		/// next opened or edited.
		/// </summary>
		internal void LoadData(DataTable DataSourceTable)
        {
            // A null table, or one with no rows, is replaced by a new empty table and the list is
            // cleared. Later lookups then find none of the column names, so LoadListView warns.
            if (DataSourceTable != null && DataSourceTable.Rows.Count > 0)
                _dataSourceDt = DataSourceTable;
            else
            {
                _dataSourceDt = new DataTable();
                lst_Data.ClearControl(true);
            }            
            lst_Data.LoadData(_dataSourceDt);
        }

        #endregion
        #region Common Methods

        /// <summary>
        /// Applies the shared font and fore colour when their flags allow it; OnCreateControl calls
        /// this when UseGlobalSettings is on.
        /// </summary>
        public void GlobalSettings()
        {
            if (_useGlobalFont)
                this.Font = Utils.CommonFont;
            if (_useGlobalForeColor)
                this.ForeColor = Utils.CommonForeColor;
        }
        
        /// <summary>
        /// Resets the value, the baseline, the text, the label and the colours, and drops appended
        /// rows. Clearing the text raises TextChanged, which opens the list, so the list is hidden
        /// afterwards. The change flag is reset whether or not clearing was requested.
        /// </summary>
        public void ClearControl(bool ClearingRequired)
        {
            if (ClearingRequired)
            {
                _oldValue = "";
                _selectedValue = "";
                txt_code.Text = "";
                lbl_description.Text = "";
                txt_code.BackColor = Color.White;
                lbl_description.BackColor = Color.White;
                lst_Data.RemoveAppendedRows();
            }
            SetGridViewVisiblity(false);
            _valueChanged = false;
        }

        /// <summary>
        /// Same as the one-argument form, but afterwards the given default becomes the value and is
        /// looked up.
        /// </summary>
        public void ClearControl(bool ClearingRequired, string DefaultText)
        {
            if (ClearingRequired)
            {
                _oldValue = "";
                txt_code.Text = "";
                lbl_description.Text = "";
                // Assigned after the text is cleared, because the TextChanged raised by that clear
                // would wipe the value. SetValue then fills the code and the description from the
                // matching row.
                _selectedValue = DefaultText;
                txt_code.BackColor = Color.White;
                lbl_description.BackColor = Color.White;
                if (DefaultText != "")
                    SetValue();
                lst_Data.RemoveAppendedRows();
            }
            SetGridViewVisiblity(false);
            
            
            _valueChanged = false;
        }
        #endregion
    }
}
