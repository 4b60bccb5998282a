/*
 * A details-view list control that fills its rows from a DataTable or an XML string, can draw them
 * itself with gradient fills, and hands its contents back as XML. LoadList keeps the loaded table
 * in _baseDt and builds one item per table row. Each cell comes from the column header's
 * DataColumnName, passed through FormatValue when a format string is set, and the check state
 * comes from CheckedColumnIndex and CheckedValue. GetXml either writes the checked items for the
 * columns marked ReqdForSave or serialises _baseDt; ControlValue, GetDataTable and IsValidOutPut
 * are all built on it. EditableColumnIndex and EditableValue lock rows: for a row whose cell
 * matches, click, double-click and check handling are skipped, and GetXml checks that row before
 * writing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Data;
using System.Drawing.Text;
using System.Collections;
using System.ComponentModel.Design;
using System.Drawing.Drawing2D;

namespace GarvaVan
{   
    /// <summary>
    /// List View Control Of Dorletix
    /// </summary>
    public class ListViewNormalPL : ListView, DORLETIX.IPLCom, DORLETIX.IPLComProp
    {
        #region "Local Variables"

        /// <summary>
        /// Shown on a right-click only when ShowContextMenu is set; it holds nothing until
        /// CreateMenu adds the delete item.
        /// </summary>
        private ContextMenu _LstMenu = new ContextMenu();
        private MenuItem _DeleteRow = new MenuItem();
        /// <summary>
        /// Disposed in Dispose when the control is disposed with disposing true.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Created in the constructor with a back reference to this control; LoadList, GetXml and
        /// AppendRow all map cells to columns by position in this collection.
        /// </summary>
        DorleTixListViewColHdrCol _columns = null;
        /// <summary>
        /// Chooses what GetXml writes; CheckedItems takes effect only while CheckBoxes is on, and
        /// any other case serialises _baseDt.
        /// </summary>
        PLEnums.XmlOutPutType _xmlOutPut = PLEnums.XmlOutPutType.AllItems;
        private DataRow _appendRow = null;
        private ToolTip tl_toolTip = null;
        /// <summary>
        /// Read only by SetDBDataType, which maps it to the stored-procedure parameter type.
        /// </summary>
        private PLEnums.TextDataType _dataType = PLEnums.TextDataType.General;
        /// <summary>
        /// The click and check handlers compare this case-insensitively and act only when it is
        /// non-empty, while GetXml compares it with exact case.
        /// </summary>
        string _editableValue = "";
        /// <summary>
        /// Sub-item index of the locked column; -1 turns the lock checks off.
        /// </summary>
        int _editableColumnIndex = -1;

        /// <summary>
        /// Position of a column in the loaded DataTable, not in the list's headers; -1 leaves every
        /// loaded item unchecked.
        /// </summary>
        int _checkedColumnIndex = -1;
        /// <summary>
        /// Matched exactly against the trimmed cell text of CheckedColumnIndex while loading.
        /// </summary>
        string _checkedValue = "";
        
        /// <summary>
        /// Passed to CnvDataTableToXml, so the all-items output carries the table schema only when
        /// set.
        /// </summary>
        bool _schemaRequired = false;
        /// <summary>
        /// Adds an St node to each item written in checked-items mode; only checked items are
        /// written there, so each St node reads Y.
        /// </summary>
        bool _reqdChkedValueINXml = false;
        bool _allowCellToolTip = true;
        bool _showContextMenu = false;


        /// <summary>
        /// Replaced by the caller's own table in LoadList, not a copy, so the row removal in
        /// DeleteRow_Click also changes the caller's table.
        /// </summary>
        DataTable _baseDt = new DataTable();
        /// <summary>
        /// Colour of the top, bottom and right lines that DrawHeader draws on each column header.
        /// </summary>
        Color _borderColor = Color.FromArgb(101, 147, 207);
        /// <summary>
        /// End colour of the unselected row gradient, which starts from BackColor and runs in
        /// GradiantColorMode.
        /// </summary>
        Color _gradiantColor = Color.White;
        System.Drawing.Drawing2D.LinearGradientMode _gradiantColorMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
        /// <summary>
        /// Selection colours used by both draw handlers; the selected gradient always runs
        /// horizontally from the back colour to the gradient colour.
        /// </summary>
        Color _SelectionBorderColor = Color.FromArgb(125, 162, 206);
        Color _SelectionBackColor = Color.FromArgb(193, 220, 252);
        Color _SelectionGradiantColor = Color.FromArgb(217, 233, 252);

        /// <summary>
        /// Read together with SavingRequired by IsValidOutPut; neither flag alone makes the output
        /// invalid.
        /// </summary>
        bool _isMandatory = false;
        bool _smartTab = true;
        bool _savingRequired = false;
        bool _clearingRequired = false;
        bool _valueChanged = false;
        /// <summary>
        /// Kept only for callers to read; nothing in this class shows it.
        /// </summary>
        string _errorMessage = "Please Enter At-Least One Record";

        string _spParameter = "";
        string _defaultValue = "";
        /// <summary>
        /// Starts as VARCHAR and is changed only by SetDBDataType.
        /// </summary>
        PLEnums.SPDataTypes _spParameterDataType = PLEnums.SPDataTypes.VARCHAR;

        bool _useGlobalFont = false;
        bool _useGlobalForeColor = false;
        bool _useGlobalSettings = false;
        string _themes = "Default";
        string _helpUrl = "";
        string _tooltip = "";
        #endregion

        #region "Events"
        /// <summary>
        /// Raised by the context-menu delete with the removed ListViewItem as sender, before
        /// removal, so handlers still find it in Items.
        /// </summary>
        public event EventHandler DeletedRow = null;
        #endregion

        #region "Properties"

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
                // Invalid only when IsMandatory and SavingRequired are both set and the output
                // would be empty. For example, with CheckBoxes on, CheckedItems output and five
                // unchecked items, the first test returns false; with checked items it falls
                // through to the item count.
                if (CheckBoxes && _xmlOutPut == PLEnums.XmlOutPutType.CheckedItems && CheckedItems.Count == 0
                    && _isMandatory == true && _savingRequired == true)
                    return false;
                else if (Items.Count == 0 && _isMandatory == true && _savingRequired == true)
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
            get
            {
                return _savingRequired;
            }
            set
            {
                _savingRequired = value;
            }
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
            // Reading this runs GetXml, which can check locked rows as a side effect.
            get { return GetXml(); }
            set
            {
                // Parses the XML and reloads, replacing every item and the stored table.
                LoadData(DORLETIX.Utils.CnvXmlToDataTable(value));
            }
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

        [Browsable(true), DefaultValue(false), Category("DORLETIX")]
        public bool UseGlobalFont
        {
            get { return _useGlobalFont; }
            set { _useGlobalFont = value; }
        }

        [Browsable(true), DefaultValue(false), Category("DORLETIX")]
        public bool UseGlobalForeColor
        {
            get { return _useGlobalForeColor; }
            set { _useGlobalForeColor = value; }
        }

        [Browsable(true), DefaultValue(false), Category("DORLETIX")]
        public bool UseGlobalSettings
        {
            get { return _useGlobalSettings; }
            set { _useGlobalSettings = value; }
        }

        [Browsable(true), DefaultValue("Default"), Category("DORLETIX")]
        public string Themes
        {
            get { return _themes; }
            set { _themes = value; }
        }

        [Browsable(true), DefaultValue(""), Category("DORLETIX")]
        public string HelpUrl
        {
            get { return _helpUrl; }
            set { _helpUrl = value; }
        }

        [Category("DORLETIX")]
        public string Tooltip
        {
            get { return _tooltip; }
            set
            {
                _tooltip = value;
            }
        }
      
        [Browsable(true), Category("DORLETIXAdds")]
        public string EditableValue
        {
            get { return _editableValue; }
            set { _editableValue = value; }
        }

        [Browsable(true), Category("DORLETIXAdds")]
        public int EditableColumnIndex
        {
            get { return _editableColumnIndex; }
            set { _editableColumnIndex = value; }
        }

        [Browsable(true), Category("DORLETIXAdds")]
        public string CheckedValue
        {
            get { return _checkedValue; }
            set { _checkedValue = value; }
        }
        
        [Browsable(true), Category("DORLETIXAdds")]
        public int CheckedColumnIndex
        {
            get { return _checkedColumnIndex; }
            set { _checkedColumnIndex = value; }
        }
     
        [Browsable(true), Category("DORLETIXAdds")]
        public bool ReqdChkedValueINXml
        {
            get { return _reqdChkedValueINXml; }
            set { _reqdChkedValueINXml = value; }
        }
        
        [Browsable(true), Category("DORLETIXAdds")]
        public bool AllowCellToolTip
        {
            get { return _allowCellToolTip; }
            set { _allowCellToolTip = value; }
        }

        [Browsable(true), Category("DORLETIXAdds")]
        public PLEnums.XmlOutPutType XmlOutPut
        {
            get { return _xmlOutPut; }
            set { _xmlOutPut = value; }
        }

        [Browsable(true), Category("DORLETIXAdds")]
        public bool ShowContextMenu
        {
            get { return _showContextMenu; }
            set { _showContextMenu = value; }
        }

        [Browsable(true), Category("DORLETIXAdds"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public DorleTixListViewColHdrCol Columns
        {
            // Read-only; the designer serialises the collection's contents rather than replacing
            // it.
            get { return _columns; }
        }

        [Browsable(false), Category("DORLETIXAdds")]
        public int SelectedRowIndex
        {
            get
            {
                // Only the first selected item counts; with no items or no selection the result is
                // -1.
                if (Items.Count > 0)
                {
                    if (SelectedItems.Count > 0)
                        return SelectedItems[0].Index;
                }
                return -1;
            }
        }

        [Browsable(false), Category("DORLETIXAdds")]
        public int RowCount
        {
            get
            {
                return Items.Count;
            }
        }

        [Browsable(true), Category("DORLETIXAdds")]
        public bool SchemaRequired
        {
            get { return _schemaRequired; }
            set { _schemaRequired = value; }
        }

        [Browsable(true), Category("DORLETIXAdds")]
        public Color GradiantColor
        {
            get { return _gradiantColor; }
            set { _gradiantColor = value; }
        }

        [Browsable(true), Category("DORLETIXAdds")]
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

        [Browsable(true), Category("DORLETIXAdds")]
        public LinearGradientMode GradiantColorMode
        {
            get { return _gradiantColorMode; }
            set { _gradiantColorMode = value; }
        }

        [Browsable(true), Category("DORLETIXAdds")]
        public Color SelectionBackColor
        {
            get { return _SelectionBackColor; }
            set { _SelectionBackColor = value; }
        }

        [Browsable(true), Category("DORLETIXAdds")]
        public Color SelectionGradiantColor
        {
            get { return _SelectionGradiantColor; }
            set { _SelectionGradiantColor = value; }
        }

        [Browsable(true), Category("DORLETIXAdds")]
        public Color SelectionBorderColor
        {
            get { return _SelectionBorderColor; }
            set { _SelectionBorderColor = value; }
        } 
        #endregion

        #region "Constructor"

        public ListViewNormalPL()
        {
            // OwnerDraw is left for OnCreateControl, because it depends on UseGlobalSettings,
            // which the designer sets after construction.
            components = new System.ComponentModel.Container();
            _columns = new DorleTixListViewColHdrCol(this);
            GridLines = true;
            View = View.Details;            
            tl_toolTip = new ToolTip();
            FullRowSelect = true;
        }

        #endregion

        #region "Overrides"

        protected override void OnCreateControl()
        {
            // Global font and colour are applied first, and owner drawing is turned on only with
            // global settings, so the three draw handlers attached below paint only in that case.
            if (_useGlobalSettings)
                GlobalSettings();

            if (_useGlobalSettings)
                OwnerDraw = true;
            else
                OwnerDraw = false;

            // The fixed font stands unless the global font was applied above.
            if (!_useGlobalSettings || !_useGlobalFont)
                this.Font = new Font("Arial", 11f);

            DrawItem += new DrawListViewItemEventHandler(ListViewNormalPL_DrawItem);
            DrawSubItem += new DrawListViewSubItemEventHandler(ListViewNormalPL_DrawSubItem);
            DrawColumnHeader += new DrawListViewColumnHeaderEventHandler(ListViewNormalPL_DrawColumnHeader);
            base.OnCreateControl();
        }

        void ListViewNormalPL_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            // Draw the background and focus rectangle for a selected item.
            if ((e.State & ListViewItemStates.Selected) != 0)
            {
                // A selected row gets the selection gradient and a border; every other row gets
                // the BackColor to GradiantColor gradient.
                using (LinearGradientBrush br = new LinearGradientBrush(
                    e.Bounds, _SelectionBackColor, _SelectionGradiantColor, LinearGradientMode.Horizontal))
                {
                    e.Graphics.FillRectangle(br, e.Bounds);
                }

                // Shrunk by 2 pixels so the right and bottom border lines fall inside the item's
                // bounds.
                Rectangle rec = new Rectangle(e.Item.Bounds.X, e.Item.Bounds.Y,
                    e.Item.Bounds.Width - 2, e.Item.Bounds.Height - 2);
                using (Pen selectionPen = new Pen(_SelectionBorderColor))
                    e.Graphics.DrawRectangle(selectionPen, rec);
            }
            else
            {
                using (LinearGradientBrush br = new LinearGradientBrush(
                    e.Bounds, this.BackColor, _gradiantColor, _gradiantColorMode))
                {
                    e.Graphics.FillRectangle(br, e.Bounds);
                }                
            }

            // Draw the item text for views other than the Details view.
            if (this.View != View.Details)
                e.DrawText();
        }
        
        void ListViewNormalPL_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {

            // Left alignment is the StringFormat default, so only Center and Right need a case.
            using (StringFormat sf = new StringFormat())
            {
                // Store the column text alignment, letting it default
                // to Left if it has not been set to Center or Right.
                switch (e.Header.TextAlign)
                {
                    case HorizontalAlignment.Center:
                        sf.Alignment = StringAlignment.Center;
                        break;
                    case HorizontalAlignment.Right:
                        sf.Alignment = StringAlignment.Far;
                        break;
                }

                // The box is drawn at x 4 on the row's top edge on each sub-item call, so it sits
                // at the left of the row whatever column is being painted.
                if (CheckBoxes)
                {
                    if (e.Item.Checked)
                        ControlPaint.DrawCheckBox(e.Graphics, 4, e.Bounds.Top + 1,
                            15, 15, ButtonState.Checked | ButtonState.Flat);
                    else                        
                        ControlPaint.DrawCheckBox(e.Graphics, 4, e.Bounds.Top + 1,
                            15, 15, ButtonState.Flat);


                    // The first column's text is written 23 pixels right of the cell start in the
                    // common font; the fill and text below then paint over it in the sub-item
                    // font.
                    if (e.ColumnIndex == 0)
                        using (Font checkFont = DORLETIX.Utils.CommonFont)
                        using (SolidBrush checkBrush = new SolidBrush(e.Item.ForeColor))
                            e.Graphics.DrawString(e.SubItem.Text, checkFont, checkBrush, e.Bounds.X + 23, e.Bounds.Y, sf);
                }

                // For any cell outside the first column of a list with check boxes, the fill and
                // the text both use the cell's own bounds.
                Rectangle sr = e.SubItem.Bounds;
                // With check boxes the first column is filled and written after the box, so the
                // box drawn above stays in sight.
                Rectangle textBounds = e.Bounds;
                // The 23-pixel offset is 4 pixels of margin, the 15-pixel box and a 4-pixel gap; a
                // first column at X 0 and width 120 gives a text area at X 23 and width 97.
                if (CheckBoxes && e.ColumnIndex == 0)
                    sr = textBounds = new Rectangle(e.Bounds.X + 23, e.Bounds.Y, e.Bounds.Width - 23, e.Bounds.Height);

                // The cell's back colour is filled first so the text drawn next sits on a clean
                // background.
                using (SolidBrush backBrush = new SolidBrush(e.SubItem.BackColor))
                    e.Graphics.FillRectangle(backBrush, sr);

                using (SolidBrush textBrush = new SolidBrush(this.ForeColor))
                    e.Graphics.DrawString(e.SubItem.Text, e.SubItem.Font, textBrush, textBounds, sf);

                #region "Selected Print"
                // A selected row is painted again: gradient over the text area, a border around
                // the whole item, and the text written again on top so it stays readable.
                if (this.Items[e.ItemIndex].Selected)
                {
                    using (LinearGradientBrush br = new LinearGradientBrush(
                        textBounds, _SelectionBackColor, _SelectionGradiantColor, LinearGradientMode.Horizontal))
                    {
                        e.Graphics.FillRectangle(br, textBounds);
                    }


                    Rectangle rec = new Rectangle(e.Item.Bounds.X, e.Item.Bounds.Y,
                        e.Item.Bounds.Width - 2, e.Item.Bounds.Height - 2);
                    using (Pen selectionPen = new Pen(_SelectionBorderColor))
                        e.Graphics.DrawRectangle(selectionPen, rec);

                    using (SolidBrush textBrush = new SolidBrush(this.ForeColor))
                        e.Graphics.DrawString(e.SubItem.Text, e.SubItem.Font, textBrush, textBounds, sf);
                }
                #endregion
            }
        }
        
        void ListViewNormalPL_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            DrawHeader(e);
        }

        /// <summary>
        /// Header cells get a vertical gradient from the shared group-box colours, an outline and
        /// centred text; any exception is swallowed, leaving the header partly drawn rather than
        /// throwing from paint.
        /// </summary>
        void DrawHeader(DrawListViewColumnHeaderEventArgs e)
        {
            try
            {
                Rectangle rect = new Rectangle(e.Bounds.X, 0, e.Bounds.Width - 1, e.Bounds.Height - 1);
                LinearGradientBrush lgb;
                // An angle of 90 degrees makes the gradient run top to bottom.
                lgb = new LinearGradientBrush(rect, DORLETIX.Utils.GroupBoxBackColor, DORLETIX.Utils.GroupBoxGradientColor, 90f);

                // you must use brush icw pen to create shadow & 3D effect
                e.Graphics.FillRectangle(lgb, e.Bounds.X, 0, e.Bounds.Width - 1, e.Bounds.Height - 1);
                lgb.Dispose();

                // Add colored rectangle outline 
                Pen borderPen = new Pen(_borderColor);
                // Top, bottom and right lines only; the neighbouring header's right line serves as
                // this cell's left edge.
                e.Graphics.DrawLine(borderPen,
                    e.Bounds.X, 0, e.Bounds.X + e.Bounds.Width - 2, 0);
                e.Graphics.DrawLine(borderPen,
                    e.Bounds.X + 1, e.Bounds.Height - 2, e.Bounds.X + e.Bounds.Width - 2, e.Bounds.Height - 2);
                e.Graphics.DrawLine(borderPen,
                    e.Bounds.X + e.Bounds.Width - 2, 1, e.Bounds.X + e.Bounds.Width - 2, e.Bounds.Height - 2);
                borderPen.Dispose();

                using (Font cf = DORLETIX.Utils.CommonFont)
                {
                    using (StringFormat sf = new StringFormat())
                    {
                        // Store the column text alignment, letting it default
                        // to Left if it has not been set to Center or Right.
                        switch (e.Header.TextAlign)
                        {
                            case HorizontalAlignment.Center:
                                sf.Alignment = StringAlignment.Center;
                                break;
                            case HorizontalAlignment.Right:
                                sf.Alignment = StringAlignment.Far;
                                break;
                        }
                        // Header text is centred vertically whatever its horizontal alignment.
                        sf.LineAlignment = StringAlignment.Center;

                        e.Graphics.DrawString(e.Header.Text, cf,
                            System.Drawing.Brushes.Black, e.Bounds, sf);
                    }
                }
            }
            catch
            {
            }

        }               

        /// <summary>
        /// When the selected row's locked cell matches EditableValue, the click is swallowed,
        /// including the context menu and the base Click event. For example, with
        /// EditableColumnIndex 2 and EditableValue "x1", a cell reading "X1" matches after
        /// upper-casing.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            int row = SelectedRowIndex;
            string currValue = "";
            if (_editableColumnIndex > -1 && _editableColumnIndex < Columns.Count && row>=0)
                currValue = Items[row].SubItems[_editableColumnIndex].Text;

            if (currValue.ToUpper() == _editableValue.ToUpper() && _editableValue != "")
                return;

            // The menu appears only on a right-click of an unlocked row with ShowContextMenu set.
            if (e.Button == MouseButtons.Right && _showContextMenu)
                _LstMenu.Show(this, e.Location);

            base.OnMouseClick(e);
        }

        /// <summary>
        /// Same locked-row test as OnMouseClick; a matching row raises no DoubleClick.
        /// </summary>
        protected override void OnDoubleClick(EventArgs e)
        {
            int row = SelectedRowIndex;
            string currValue = "";
            if (_editableColumnIndex > -1 && _editableColumnIndex < Columns.Count && row >= 0)
                currValue = Items[row].SubItems[_editableColumnIndex].Text;

            if (currValue.ToUpper() == _editableValue.ToUpper() && _editableValue != "")
                return;            
            
            base.OnDoubleClick(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Hit-testing at x 5 finds the row under the pointer's height whatever column was
            // clicked, then selects and focuses it.
            ListViewItem lstItem = this.GetItemAt(5, e.Y);
            if (lstItem != null)
            {
                lstItem.Selected = true;
                lstItem.Focused = true;
            }

            base.OnMouseUp(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // The "tagged" mark stops the same item being invalidated on every move over it;
            // OnInvalidated clears every mark, so each repaint lets the next hover invalidate
            // again.
            ListViewItem lstItem = this.GetItemAt(e.X, e.Y);
            if (lstItem != null && lstItem.Tag == null)
            {
                // Invalidate raises OnInvalidated before the tag is set, so the mark set next
                // survives that clearing.
                this.Invalidate(lstItem.Bounds);
                lstItem.Tag = "tagged";
            }

            base.OnMouseMove(e);
        }

        protected override void OnInvalidated(InvalidateEventArgs e)
        {
            foreach (ListViewItem item in this.Items)
            {
                if (item == null)
                    return;
                item.Tag = null;
            }

            base.OnInvalidated(e);
        }

        protected override void OnColumnWidthChanged(ColumnWidthChangedEventArgs e)
        {
            // Owner-drawn cells and headers depend on the column widths, so the whole control is
            // repainted.
            this.Invalidate();
            base.OnColumnWidthChanged(e);
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            
            base.OnPaint(pe);
        }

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

        protected override void OnClick(EventArgs e)
        {
            // Same locked-row test as the other click handlers; a matching row raises no Click.
            int row = SelectedRowIndex;
            string currValue = "";
            if (_editableColumnIndex > -1 && _editableColumnIndex < Columns.Count && row >= 0)
                currValue = Items[row].SubItems[_editableColumnIndex].Text;

            if (currValue.ToUpper() == _editableValue.ToUpper() && _editableValue != "")
                return;

            base.OnClick(e);
        }

        private void DeleteRow_Click(object sender, EventArgs e)
        {
            // Does nothing without a selection; the first selected row is the one removed.
            int row = SelectedRowIndex;
            if (row < 0)
                return;
            object selObj = Items[row];
            if (DeletedRow != null)
                DeletedRow(selObj, e);
            Items.RemoveAt(row);
            // The loaded table follows the list, so the all-items output drops the row too.
            if (row < _baseDt.Rows.Count)
                _baseDt.Rows.RemoveAt(row);
        }

        /// <summary>
        /// Uses the item whose check changed, not the selection, to run the locked-row test.
        /// </summary>
        protected override void OnItemChecked(ItemCheckedEventArgs e)
        {
            int row = e.Item.Index;
            string currValue = "";
            if (_editableColumnIndex > -1 && _editableColumnIndex < Columns.Count)
            {
                currValue = Items[row].SubItems[_editableColumnIndex].Text;
            }

            // For a locked row the check state has already changed, but the change flags and the
            // ItemChecked event are skipped.
            if (currValue.ToUpper() == _editableValue.ToUpper() && _editableValue != "")
                    return;            

            // When SavingRequired is set, the owning form must be a DORLETIX.MasterForm, or the
            // cast throws. Each check change sets the form's ValueChangedStatus.
            if (_savingRequired)
            {
                ((DORLETIX.MasterForm)(this.FindForm())).ValueChangedStatus = true;
                // Reset to false by ClearControl.
                _valueChanged = true;
            }   
            base.OnItemChecked(e);
        }

        #endregion

        #region "Private Methods"
        
        /// <summary>
        /// Double and Integer map to their own parameter types; every other text type maps to
        /// VARCHAR.
        /// </summary>
        private void SetDBDataType()
        {
            switch (_dataType)
            {
                case PLEnums.TextDataType.Double:
                    _spParameterDataType = PLEnums.SPDataTypes.DOUBLE;
                    break;
                case PLEnums.TextDataType.Integer:
                    _spParameterDataType = PLEnums.SPDataTypes.INTEGER;
                    break;
                default:
                    _spParameterDataType = PLEnums.SPDataTypes.VARCHAR;
                    break;
            }
        }

        /// <summary>
        /// Checking for Editable Column
        /// </summary>
        private bool IsEditableColumn(int ColumnIndex, string Value)
        {
            // Matches on the header's Index and a case-insensitive comparison of the value.
            if (ColumnIndex == _editableColumnIndex && _editableValue.ToUpper() == Value.ToUpper())
                return true;
            else
                return false;
        }

        #endregion

        #region "Public Methods"

        /// <summary>
        /// Creation Of Menu
        /// </summary>
        public void CreateMenu()
        {
            // Each call attaches the click handler and adds the item again, so the menu should be
            // built once.
            _DeleteRow.Name = "DeleteRow";
            _DeleteRow.Text = "Delete Row";
            _DeleteRow.Click += new EventHandler(DeleteRow_Click);
            _LstMenu.MenuItems.Add(_DeleteRow);
        }

        /// <summary>
        /// Formating Of User Values
        /// </summary>
        public string FormatValue(object Value, PLEnums.ListViewDataTypes DataType, string format)
        {
            // retVal holds the raw text so a failed conversion can return it unchanged; a null
            // Value throws inside the try and comes back as an empty string.
            string retVal = "";
            try
            {
                retVal = Value.ToString();
                switch (DataType)
                {
                    case PLEnums.ListViewDataTypes.Amount:
                        // Parsed under the current culture; with format "N2", an input of "1234.5"
                        // gives 1,234.50 where the group separator is a comma.
                        return Convert.ToDouble(retVal).ToString(format);
                    case PLEnums.ListViewDataTypes.DateTime:
                        // Parsed by the shared date conversion before the format is applied.
                        return DORLETIX.Utils.CnvToDate(retVal).ToString(format);
                    case PLEnums.ListViewDataTypes.Int:
                        // The Int format converts to a 32-bit value, so "12.5" fails to parse and
                        // comes back as the raw text.
                        return Convert.ToInt32(retVal).ToString(format);
                    case PLEnums.ListViewDataTypes.String:
                        return retVal;
                    default:
                        return retVal;
                }
            }
            catch
            {
                // Any conversion failure gives back the unformatted text.
                return retVal;
            }
        }

        /// <summary>
        /// Collecting all Checked Row Indexes
        /// </summary>
        public ArrayList GetAllCheckedRowIndex()
        {
            // Indexes come in CheckedItems order, not necessarily ascending.
            ArrayList retArray = new ArrayList();
            foreach (ListViewItem lst in CheckedItems)
            {
                retArray.Add(lst.Index);
            }
            return retArray;
        }       

        /// <summary>
        /// Loading ListView Control With Datatable
        /// </summary>
        public void LoadData(DataTable Table)
        {
            LoadList(Table);
        }

        /// <summary>
        /// Loading ListView Control With Xml
        /// </summary>
        public void LoadData(string XmlTable)
        {
            // The XML is parsed to a table and loaded through the same path as the DataTable
            // overload.
            DataTable tbl = DORLETIX.Utils.CnvXmlToDataTable(XmlTable);
            LoadList(tbl);
        }

        private void LoadList(DataTable Table)
        {
            // Stored before the items are built, so GetXml in all-items mode returns this table
            // even after item edits.
            _baseDt = Table;
            if (this.Items.Count > 0)
                Items.Clear();

            foreach (DataRow row in Table.Rows)
            {
                ListViewItem lst = new ListViewItem();
                int i = 0;

                if (_checkedColumnIndex != -1)
                {
                    // Indexes the table's columns by position, so a CheckedColumnIndex past the
                    // table's last column throws.
                    string checkVal = row[_checkedColumnIndex].ToString();
                    if (checkVal.Trim() == _checkedValue)
                        lst.Checked = true;
                }

                // A header whose DataColumnName is blank or missing from the table adds no
                // sub-item, so later values move one column left.
                while (i < Columns.Count)
                {
                    DorleTixListViewColHdr hdr = Columns[i];
                    string dataColumn = hdr.DataColumnName.Trim();
                    if (!string.IsNullOrEmpty(dataColumn) && Table.Columns.Contains(dataColumn))
                    {
                        // The header at Index 0 supplies the item text; the others are added as
                        // sub-items in header order.
                        if (hdr.Index != 0)
                        {
                            if (hdr.FormatString.Trim() != "")
                                lst.SubItems.Add(FormatValue(row[dataColumn], hdr.DataType, hdr.FormatString.Trim()));
                            else
                                lst.SubItems.Add(row[dataColumn].ToString());
                        }
                        else
                        {
                            if (hdr.FormatString.Trim() != "")
                                lst.Text = FormatValue(row[dataColumn], hdr.DataType, hdr.FormatString.Trim());
                            else
                                lst.Text = row[dataColumn].ToString();
                        }

                        // Locked rows get the read-only colour on the item itself.
                        if (IsEditableColumn(hdr.Index, row[dataColumn].ToString()))
                            lst.ForeColor = DORLETIX.Utils.ReadOnlyColor();                            
                    }
                    i++;
                }
                this.Items.Add(lst);
            }
        }
        
        /// <summary>
        /// Sets Control Focus On Passed Row
        /// </summary>
        public void SetFocus(int row, int col)
        {
            try
            {
                // Out-of-range rows are ignored; the row is selected and the control focused,
                // without scrolling.
                if (row >= Items.Count || row < 0)
                    return;
                Items[row].Selected = true;
                Focus();
            }
            catch
            {
            }
        }
        
        /// <summary>
        /// Sets Row Checked Status
        /// </summary>
        public void CheckRow(int row,bool status)
        {
            // Out-of-range rows are ignored; setting Checked raises OnItemChecked with its
            // locked-row test.
            if (row >= Items.Count || row < 0)
                return;
            Items[row].Checked = status;
        }
        
        /// <summary>
        /// Returns Xml String Of Values In The Control
        /// </summary>
        public string GetXml()
        {
            // An empty list returns an empty string in every mode, not an empty LD element.
            string retVal = "";

            if (Items.Count > 0)
            {
                // If Editable Column Name is passed, Then force the item index based on value
                if (CheckBoxes && _editableColumnIndex > -1)
                {
                    foreach (ListViewItem lst in Items)
                    {
                        // Checking a locked row here raises OnItemChecked, whose case-insensitive
                        // test matches and returns early, so the change flags are not set.
                        if ((lst.Checked == false) && _editableColumnIndex < lst.SubItems.Count && lst.SubItems[_editableColumnIndex].Text == _editableValue)
                        {
                            lst.Checked = true;
                        }
                    }
                }

                // With two checked items and only a Code column marked ReqdForSave, the result is
                // an LD element holding two LR entries, each with one Code node.
                if (CheckBoxes && _xmlOutPut == PLEnums.XmlOutPutType.CheckedItems)
                {
                    // Getting Checked Items In Control
                    ListView.CheckedListViewItemCollection checkItemColl = CheckedItems;
                    StringBuilder strBld = new StringBuilder();
                    strBld.Append("<LD>");
                    for (int i = 0; i < checkItemColl.Count; i++)
                    {
                        ListViewItem lst = checkItemColl[i];

                        DORLETIX.CreateXml xml = new DORLETIX.CreateXml("LR");
                        // Sub-items are matched to Columns by position; columns with a blank
                        // DataColumnName are left out.
                        for (int cnt = 0; cnt < lst.SubItems.Count; cnt++)
                        {                            
                            if (Columns[cnt].ReqdForSave)
                            {
                                string colName = Columns[cnt].DataColumnName.Trim();
                                if(colName != "")
                                    xml.AddNode(colName, lst.SubItems[cnt].Text);
                            }
                        }

                        // Adding Column Name For Checked/Unchek
                        if (_reqdChkedValueINXml)
                            xml.AddNode("St", lst.Checked ? "Y" : "N");

                        strBld.Append(xml.GetXml());
                    }
                    strBld.Append("</LD>");
                    return strBld.ToString();
                }
                else
                {
                    // In every mode other than checked-items output, the table last passed to
                    // LoadList, less the rows deleted from the list, is serialised, with its
                    // schema only when SchemaRequired is set.
                    return DORLETIX.Utils.CnvDataTableToXml(_baseDt,_schemaRequired);
                }
            }

            return retVal;
        }      

        /// <summary>
        /// Returns Resultant DataTable Of Values In The Control
        /// </summary>
        public DataTable GetDataTable()
        {
            try
            {
                // Round-trips through GetXml, so it follows the same output mode; any parse
                // failure yields an empty table.
                return DORLETIX.Utils.CnvXmlToDataTable(GetXml());                
            }
            catch 
            {
                return new DataTable();
            }
        }
        
        /// <summary>
        /// Used For Row Change To Give Row Value Updation                               
        /// </summary>
        public void ReplaceRow(int oldRow, int newRow, ListViewItem NewLst)
        {
            // The new item takes the old one's position.
            if (oldRow < Items.Count)
            {
                Items.RemoveAt(oldRow);
                Items.Insert(oldRow, NewLst);

                // The form's flag is set only on the first change after ClearControl resets
                // _valueChanged.
                if (_savingRequired && !_valueChanged)
                {
                    ((DORLETIX.MasterForm)(this.FindForm())).ValueChangedStatus = true;
                    _valueChanged = true;
                }
            }
        }       

        /// <summary>
        /// Function To Get Column Index
        /// </summary>
        public int GetColumnIndex(string DataColumnName)
        {
            // Case-insensitive; the first matching column wins, and -1 means no match.
            for (int i = 0; i < Columns.Count; i++)
            {
                if (Columns[i].DataColumnName.ToUpper() == DataColumnName.ToUpper())
                {
                    return i;
                }
            }
            return -1;
        }
                
        /// <summary>
        /// Appends A Row Marked For Later Removal                     
        /// </summary>
        internal void AppendRow(DataRow RowValue,bool Visible)
        {
            // Builds an item from the row's columns by name and marks it with a "__Dorletix_" name
            // so RemoveAppendedRows can take it out again.
            ListViewItem lst = new ListViewItem();
            for (int i = 0; i < Columns.Count; i++)
            {                
                // The "__Dorletix_" prefix is the only marker RemoveAppendedRows looks for, so
                // other items must not use it.
                lst.Name = "__Dorletix_" + DateTime.Now.ToString("ddMMyyyyHHssmmfff");
                // A hidden row's text is drawn in the back colour, so it occupies a line without
                // visible text.
                if(!Visible)
                    lst.ForeColor = BackColor;
                    
                string colName = Columns[i].DataColumnName;
                try
                {
                    // Missing columns add no sub-item, shifting later values left; an error
                    // reading one column skips only that column.
                    if (RowValue.Table.Columns.Contains(colName))
                    {
                        string Val = DORLETIX.Utils.CnvToStr(RowValue[colName]);
                        // The first column's value is the item text; the generated name stays in
                        // Name only.
                        if (i == 0)
                            lst.Text = Val;
                        else
                            lst.SubItems.Add(Val);
                    }
                }
                catch 
                {
                }
            }
            Items.Add(lst);
        }       

        internal void RemoveAppendedRows()
        {
            // The index is stepped back after each removal so the item that moved into that slot
            // is tested too.
            for(int i=0;i<Items.Count;i++)
            {
                string keyVal = Items[i].Name;
                if (keyVal.StartsWith("__Dorletix_"))
                {
                    // RemoveByKey takes out the first item with this name.
                    Items.RemoveByKey(keyVal);
                    i--;
                }
            }
        }

        public void GlobalSettings()
        {
            
            // The font and fore colour each follow their own flag; neither is touched when its
            // flag is off.
            if (_useGlobalFont)
                this.Font = DORLETIX.Utils.CommonFont;
            
            if (_useGlobalForeColor)
                this.ForeColor = DORLETIX.Utils.CommonForeColor;
        }

        #endregion
        
        #region "DORLETIX Implementation"

        public void ClearControl(bool ClearingRequired)
        {
            // The default text is not used by the two-argument overload.
            ClearControl(ClearingRequired, "");
        }

        public void ClearControl(bool ClearingRequired, string DefaultText)
        {
            // The change flag is reset even when the items are kept; _baseDt is left alone, but
            // GetXml returns an empty string while the list is empty.
            if(ClearingRequired)
            Items.Clear();
            _valueChanged = false;
        }
        #endregion        
    }   
}
