/*
 * Tests the list views and the grid as a user would drive them on a shown form, mostly by checking
 * the XML each control gives back through ControlValue. The list tests share Orders and
 * AddHeaders: Orders supplies rows whose Qty and Done values can be predicted, and AddHeaders
 * binds only the Code and Qty columns. The grid tests build each DataGridViewPL through Grid and
 * type into cells through Edit. Private members are reached by reflection where no public path
 * exists.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DORLETIX;
using GarvaVan;
using PLEnums;
using Xunit;

namespace RALDEVEL.Tests
{
    /// <summary>
    /// ListViewNormalPL, the paged ListViewPL, DataGridViewPL and its text, date and look-up cells.
    /// </summary>
    public class ListAndGridTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets its own shown form, and
        /// Dispose closes it afterwards.
        /// </summary>
        EntryForm form = new EntryForm();

        public ListAndGridTests()
        {
            User.Show(form);
        }

        public void Dispose()
        {
            form.Dispose();
        }

        /// <summary>
        /// Row i has Code "C"+i and Qty i*10000, and Done is "Y" only for even i. For 4 rows that
        /// makes C2 and C4 the checked rows.
        /// </summary>
        static DataTable Orders(int rows)
        {
            var table = new DataTable("Orders");
            table.Columns.Add("Code");
            table.Columns.Add("Qty", typeof(int));
            table.Columns.Add("Done");
            for (int i = 1; i <= rows; i++)
                table.Rows.Add("C" + i, i * 10000, i % 2 == 0 ? "Y" : "N");
            return table;
        }

        /// <summary>
        /// Only Code and Qty get headers, so the Done column never reaches the XML. It only decides
        /// which rows count as checked.
        /// </summary>
        static void AddHeaders(DorleTixListViewColHdrCol columns)
        {
            columns.Add(new DorleTixListViewColHdr { Text = "Code", DataColumnName = "Code" });
            columns.Add(new DorleTixListViewColHdr { Text = "Qty", DataColumnName = "Qty", DataType = ListViewDataTypes.Int, FormatString = "N0" });
        }

        [Fact]
        public void ListLoadsTypedColumnsAndGivesTheCheckedRowsAsXml()
        {
            // CheckedColumnIndex 2 points at the Done column of Orders. A row counts as checked
            // when that column holds "Y".
            var list = new ListViewNormalPL { CheckBoxes = true, XmlOutPut = XmlOutPutType.CheckedItems, CheckedColumnIndex = 2, CheckedValue = "Y" };
            AddHeaders(list.Columns);
            form.Controls.Add(list);

            list.LoadData(Orders(4));

            Assert.Equal(2, list.Columns.Count);
            Assert.Equal("C1", list.Items[0].Text);
            // Row 4 has a Qty of 40000, which the N0 format on the Qty header shows as "40,000".
            Assert.Equal("40,000", list.Items[3].SubItems[1].Text);
            // Only the even rows C2 and C4 appear, and Qty keeps its formatted text inside the
            // XML.
            Assert.Equal("<LD><LR><Code>C2</Code><Qty>20,000</Qty></LR><LR><Code>C4</Code><Qty>40,000</Qty></LR></LD>", list.ControlValue);
        }

        [Fact]
        public void ListGivesAllRowsBackAsATableTypedOnlyWithTheSchema()
        {
            var list = new ListViewPL();
            AddHeaders(list.Columns);
            form.Controls.Add(list);
            list.DataSource = Orders(3);

            DataTable back = Utils.CnvXmlToDataTable(list.ControlValue);
            Assert.Equal(3, back.Rows.Count);
            // Without a schema the XML carries no types, so Qty comes back as the string "30000".
            // C3 is at index 2.
            Assert.Equal("30000", back.Rows[2]["Qty"]);

            list.SchemaRequired = true;
            // Once SchemaRequired is set, the same cell comes back as the int 30000.
            Assert.Equal(30000, Utils.CnvXmlToDataTable(list.ControlValue).Rows[2]["Qty"]);
        }

        [Fact]
        public void ListDropsADeletedRowFromItsXmlAndTakesTheGlobalFont()
        {
            var list = new ListViewNormalPL { UseGlobalSettings = true, UseGlobalFont = true,
                CheckBoxes = true, EditableColumnIndex = 2, EditableValue = "Y" };
            AddHeaders(list.Columns);
            form.Controls.Add(list);
            list.LoadData(Orders(3));
            // Pending messages are processed so the global font has been applied before it is
            // compared.
            Application.DoEvents();
            Assert.Equal(Utils.CommonFont, list.Font);

            list.CreateMenu();
            // Selecting row C2 and clicking the private _DeleteRow menu item should leave only C1
            // and C3 in the XML.
            list.Items[1].Selected = true;
            ((MenuItem)typeof(ListViewNormalPL).GetField("_DeleteRow", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(list)).PerformClick();
            DataTable back = Utils.CnvXmlToDataTable(list.ControlValue);
            Assert.Equal(new object[] { "C1", "C3" }, back.Rows.Cast<DataRow>().Select(r => r["Code"]));
        }

        [Fact]
        public void AppendedRowShowsItsValues()
        {
            var list = new ListViewNormalPL();
            AddHeaders(list.Columns);
            form.Controls.Add(list);
            DataRow row = Orders(1).Rows[0];

            // AppendRow is private, so it is called by reflection with the row and true.
            typeof(ListViewNormalPL).GetMethod("AppendRow", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(list, new object[] { row, true });

            Assert.Equal("C1", list.Items[0].Text);
            // The test expects the appended row to show Qty raw as "10000", unlike the N0 text
            // that LoadData gives.
            Assert.Equal("10000", list.Items[0].SubItems[1].Text);
        }

        [Fact]
        public void PagedListShowsFortyRowsEighteenAtATimeAndHandsOnItsSettings()
        {
            var list = new ListViewPL { Size = new Size(400, 300), CheckBoxes = true, XmlOutPut = XmlOutPutType.CheckedItems,
                CheckedColumnIndex = 2, CheckedValue = "Y", ClearingRequired = true };
            AddHeaders(list.Columns);
            // This control is put on a form of its own that is shown only after the list has been
            // added.
            var early = new EntryForm();
            early.Controls.Add(list);
            User.Show(early);
            // The last button in the pager box is used as the next-page button.
            Button next = list.Controls.OfType<CyteZo.GroupBoxPL>().Single().Controls.OfType<Button>().Last();

            list.DataSource = Orders(40);
            // The test expects 40 rows shown 18 at a time, which gives 3 pages: 18, 18 and 4 rows.
            Assert.Equal(3, list.TotalPages);
            Assert.Equal(1, list.CurrentPage);
            Assert.Equal(18, list.Items.Count);
            // The checked-items XML still begins with C2, the first row whose Done is "Y".
            Assert.StartsWith("<LD><LR><Code>C2</Code>", list.ControlValue);

            User.Click(next);
            Assert.Equal(2, list.CurrentPage);
            Assert.Equal("C19", list.Items[0].Text);
            User.Click(next);
            Assert.Equal(3, list.CurrentPage);
            Assert.Equal(4, list.Items.Count);
            // Page 3 starts after 2*18 rows, so its first row is C37.
            Assert.Equal("C37", list.Items[0].Text);

            list.DataSource = null;
            // With the data source cleared, clicking the first pager button must leave the list
            // empty.
            User.Click(list.Controls.OfType<CyteZo.GroupBoxPL>().Single().Controls.OfType<Button>().First());
            Assert.Empty(list.Items);

            Assert.True(list.ClearingRequired);
            list.ClearControl(list.ClearingRequired);
            Assert.Empty(list.Items);
            early.Dispose();
        }

        [Fact]
        public void ServerPagedListAsksItsHandlerForEachPageUpToTheCallersTotal()
        {
            // In DataSource mode, the test's PagingChanged handler supplies each page's rows.
            var list = new ListViewPL { Size = new Size(400, 300), DataSourceMode = DataSourceMode.DataSource };
            AddHeaders(list.Columns);
            form.Controls.Add(list);
            Application.DoEvents();
            var asked = new System.Collections.Generic.List<int>();
            // For each page change the handler records the page and loads CurrentPage*2 order
            // rows, so page 3 loads 6 rows.
            list.PagingChanged += delegate
            {
                asked.Add(list.CurrentPage);
                list.ControlValue = Utils.CnvDataTableToXml(Orders(list.CurrentPage * 2), false);
            };
            Button next = list.Controls.OfType<CyteZo.GroupBoxPL>().Single().Controls.OfType<Button>().Last();

            // The total is set before the data arrives, and the test expects the list to keep the
            // caller's 3 pages.
            list.TotalPages = 3;
            list.DataSource = Orders(2);
            // Setting DataSource may itself raise PagingChanged, so earlier requests are dropped
            // and only the two clicks are counted.
            asked.Clear();
            User.Click(next);
            User.Click(next);

            Assert.Equal(new[] { 2, 3 }, asked);
            Assert.Equal(3, list.TotalPages);
            // Page 3 loaded Orders(6), so 6 items are shown.
            Assert.Equal(6, list.Items.Count);
        }

        [Fact]
        public void PagedListPaintsItsRowsAfterALookUpOnTheFormHasLoaded()
        {
            var screen = new MasterForm { Size = new Size(420, 640) };
            var lookUp = new FindControlPL { SpParameter = "@p" };
            foreach (string column in new[] { "Code", "Name", "Id" })
                lookUp.Columns.Add(new DorleTixColumnProp { DataPropertyName = column, ColumnCaption = column });
            var list = new ListViewPL { Size = new Size(390, 560), Top = 30 };
            AddHeaders(list.Columns);
            screen.Controls.AddRange(new Control[] { lookUp, list });
            User.Show(screen);

            // The look-up is loaded and given a value first, so the list is filled after the
            // look-up has loaded.
            lookUp.LoadData("<root><r><Code>A</Code><Name>Alpha</Name><Id>1</Id></r><r><Code>B</Code><Name>Beta</Name><Id>2</Id></r></root>", "Code", "Name", "Id");
            lookUp.SelectedValue = "2";
            list.RowCount = 18;
            list.DataSource = Orders(40);
            Application.DoEvents();

            ListView rows = list.Controls.OfType<ListView>().Single();
            // The first row's area in screen coordinates. CopyFromScreen reads real screen pixels,
            // so the form must be visible.
            Rectangle first = rows.RectangleToScreen(new Rectangle(0, rows.Items[0].Bounds.Y, rows.ClientSize.Width, rows.Items[0].Bounds.Height));
            bool written;
            using (var shot = new Bitmap(first.Width, first.Height))
            {
                using (Graphics g = Graphics.FromImage(shot))
                    g.CopyFromScreen(first.Location, Point.Empty, first.Size);
                // A pixel with brightness below 0.3 is taken as drawn text. A blank row would have
                // none.
                written = Enumerable.Range(0, shot.Width).Any(x => Enumerable.Range(0, shot.Height).Any(y => shot.GetPixel(x, y).GetBrightness() < 0.3f));
            }
            screen.Dispose();
            Assert.True(written);
        }

        /// <summary>
        /// Each grid is created with the same size and SpParameter, placed on the shared form, and
        /// given a chance to process messages before use.
        /// </summary>
        DataGridViewPL Grid(params DataGridViewColumn[] columns)
        {
            var grid = new DataGridViewPL { Size = new Size(400, 150), SpParameter = "@p_Grid" };
            grid.Columns.AddRange(columns);
            form.Controls.Add(grid);
            Application.DoEvents();
            return grid;
        }

        [Fact]
        public void GridTakesAndGivesItsRowsAsXmlAndFindsABlankMandatoryCell()
        {
            var grid = Grid(new PLTextBoxColumn { Name = "Item", DataPropertyName = "Item", IsMandatory = true, ErrorMessage = "Item please" },
                            new PLTextBoxColumn { Name = "Qty", DataPropertyName = "Qty", DataType = TextDataType.Double, AfterDecimal = 2 });

            // The &amp; must survive both loading and reading back, as the round-trip assertion
            // below checks.
            grid.ControlValue = "<ResultDS><Rslt><Item>A &amp; B</Item><Qty>3.5</Qty></Rslt></ResultDS>";
            Assert.Equal("<ResultDS><Rslt><Item>A &amp; B</Item><Qty>3.5</Qty></Rslt></ResultDS>", grid.ControlValue);
            Assert.True(grid.IsValidOutPut);

            ((DataTable)grid.DataSource).Rows.Add(DBNull.Value, 2.0);
            // A row with an empty mandatory Item makes the output invalid. The column's
            // ErrorMessage is then reported, and the current cell moves to that row, index 1.
            Assert.False(grid.IsValidOutPut);
            Assert.Equal("Item please", grid.ErrorMessage);
            Assert.Equal(1, grid.CurrentCell.RowIndex);

            // An empty Qty element must not stop the row from loading.
            grid.ControlValue = "<ResultDS><Rslt><Item>C</Item><Qty></Qty></Rslt></ResultDS>";
            Assert.Equal("C", grid.Rows[0].Cells[0].Value);
            ((DataTable)grid.DataSource).Rows.Clear();
            grid.AllowUserToAddRows = false;
            // After the rows are cleared and adding rows is off, Enter must go through without an
            // exception. The test has no assertion after it, so an exception is its only way to
            // fail.
            User.Raise(grid, "ProcessDataGridViewKey", new KeyEventArgs(Keys.Enter));
        }

        /// <summary>
        /// The editing control is cast to TextBox, so Edit only suits text cells. BeginEdit(true)
        /// selects the existing text first.
        /// </summary>
        void Edit(DataGridView grid, int row, int column, string typed)
        {
            grid.CurrentCell = grid.Rows[row].Cells[column];
            Assert.True(grid.BeginEdit(true));
            User.Focus(grid.EditingControl);
            ((TextBox)grid.EditingControl).Text = typed;
        }

        [Fact]
        public void TextCellsAreFormattedOnLeavingThem()
        {
            // AfterDecimal 2 on a Double column should pad "3.1" to "3.10".
            var amount = new PLTextBoxColumn { Name = "Amount", DataType = TextDataType.Double, AfterDecimal = 2 };
            var total = new PLTextBoxColumn { Name = "Total" };
            total.DefaultCellStyle.Format = "N2";
            var due = new PLTextBoxColumn { Name = "Due" };
            // The test expects "050324" typed under this format to become "05-Mar-2024".
            due.DefaultCellStyle.Format = "dd-MMM-yyyy";
            var grid = Grid(amount, total, due);
            grid.Rows.Add();

            Edit(grid, 0, 0, "3.1");
            Edit(grid, 0, 1, "1234.5");
            Edit(grid, 0, 2, "050324");
            // Moving to another row leaves the edited cell, which is when the formatting must
            // happen.
            grid.CurrentCell = grid.Rows[1].Cells[0];
            Application.DoEvents();

            Assert.Equal("3.10", grid.Rows[0].Cells[0].Value);
            Assert.Equal("1,234.50", grid.Rows[0].Cells[1].Value);
            Assert.Equal("05-Mar-2024", grid.Rows[0].Cells[2].Value);
        }

        [Fact]
        public void DoubleCellsRefuseASecondPoint()
        {
            var grid = Grid(new PLTextBoxColumn { Name = "Plain", DataType = TextDataType.Double, AfterDecimal = 2 },
                            new PLTextBoxColumn { Name = "Signed", DataType = TextDataType.DoubleMinus, AfterDecimal = 2 });
            grid.Rows.Add();

            foreach (int column in new[] { 0, 1 })
            {
                // The text "-1.5" already holds a point. Both the plain and the minus-allowing
                // Double columns must then mark another '.' as handled, which refuses it.
                Edit(grid, 0, column, "-1.5");
                var point = new KeyPressEventArgs('.');
                User.Raise(grid.EditingControl, "OnKeyPress", point);
                Assert.True(point.Handled, "column " + column);
            }
        }

        [Fact]
        public void LookUpCellKeepsTheChosenValue()
        {
            var ledgers = new DataTable();
            ledgers.Columns.Add("Code");
            ledgers.Columns.Add("Name");
            ledgers.Columns.Add("Id");
            ledgers.Rows.Add("A1", "Cash", "1");
            ledgers.Rows.Add("B1", "Bank", "2");
            // The cell displays Code and Name but stores the Id of the chosen row.
            var column = new PLFindControlColumn { Name = "Ledger", CodeColumn = "Code", DescriptionColumn = "Name", ValueMember = "Id" };
            column.Columns.Add(new DorleTixColumnProp { DataPropertyName = "Code", ColumnCaption = "Code" });
            column.Columns.Add(new DorleTixColumnProp { DataPropertyName = "Name", ColumnCaption = "Name" });
            column.DataSource = ledgers;
            var grid = Grid(column);
            grid.Rows.Add();
            bool gotFocus = false;
            grid.ControlGotFocus += delegate { gotFocus = true; };

            grid.CurrentCell = grid.Rows[0].Cells[0];
            Assert.True(grid.BeginEdit(true));
            var editor = (PLEditingControl)grid.EditingControl;
            TextBox code = editor.Controls.OfType<TextBox>().Single();
            // Focus is raised on the editor before typing so that the grid's ControlGotFocus can
            // be checked.
            User.Raise(editor, "OnGotFocus", EventArgs.Empty);
            code.Text = "B";
            // The test expects "B" followed by Enter to pick the Bank row, giving Id "2".
            User.Raise(code, "OnKeyDown", new KeyEventArgs(Keys.Enter));
            Assert.True(grid.EndEdit());

            Assert.Equal("2", grid.Rows[0].Cells[0].Value);
            Assert.True(gotFocus);
        }

        [Fact]
        public void LookUpCellOfAnUnboundColumnTakesNoValueFromAnotherTableColumn()
        {
            var ledgers = new DataTable { Columns = { "Code", "Name", "Id" } };
            ledgers.Rows.Add("B1", "Bank", "2");
            var column = new PLFindControlColumn { Name = "Ledger", CodeColumn = "Code", DescriptionColumn = "Name", ValueMember = "Id" };
            // This column has no DataPropertyName, so it is not bound to any table column.
            column.DataSource = ledgers;

            var grid = Grid(new PLTextBoxColumn { Name = "Note", DataPropertyName = "Note" }, column);
            // Other holds "2", which equals an Id in the look-up table. The cell must still not
            // take it.
            var rows = new DataTable { Columns = { "Note", "Other" } };
            rows.Rows.Add("paid", "2");
            grid.DataSource = rows;
            // Drawing the grid forces its cells to paint before the value is checked.
            using (var bmp = new Bitmap(grid.Width, grid.Height))
                grid.DrawToBitmap(bmp, new Rectangle(Point.Empty, bmp.Size));

            Assert.Null(grid.Rows[0].Cells[1].Value);
        }
    }
}
