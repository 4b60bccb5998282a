using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using CyteZo;
using DORLETIX;
using GarvaVan;
using NorvaVik;
using PLEnums;
using Xunit;

namespace RALDEVEL.Tests
{
    /// <summary>
    /// Fields and containers as they join the form: clearing, the look-up pick, change marks,
    /// global settings, painting and the voucher grid.
    /// </summary>
    public class FieldTests : IDisposable
    {
        EntryForm form = new EntryForm();

        public void Dispose()
        {
            form.Dispose();
        }

        [Fact]
        public void ClearReachesALabelSetToBeCleared()
        {
            form.Note.ClearingRequired = true;
            User.Show(form);

            User.Click(form.Button(ButtonTypes.Clear));

            Assert.Equal("", form.Note.Text);
        }

        FindControlPL LedgerLookUp()
        {
            var ledgers = new DataTable();
            ledgers.Columns.Add("Id", typeof(int));
            ledgers.Columns.Add("Code");
            ledgers.Columns.Add("Name");
            ledgers.Rows.Add(1, "A1", "Alpha");
            ledgers.Rows.Add(2, "B", "Beta & Co");
            ledgers.Rows.Add(3, "B2", "Bravo");
            ledgers.Rows.Add(4, "C1", DBNull.Value);
            var lookUp = new FindControlPL { Name = "fcLedger", SpParameter = "@p_Ledger", SmartTab = false, Top = 230 };
            lookUp.Columns.Add(new DorleTixColumnProp { DataPropertyName = "Code", ColumnCaption = "Code" });
            lookUp.Columns.Add(new DorleTixColumnProp { DataPropertyName = "Name", ColumnCaption = "Name" });
            lookUp.Columns.Add(new DorleTixColumnProp { DataPropertyName = "Id", ColumnCaption = "Id", Width = 0 });
            lookUp.LoadData(ledgers, "Code", "Name", "Id");
            form.Controls.Add(lookUp);
            User.Show(form);
            return lookUp;
        }

        [Fact]
        public void LookUpPickFromTheFilteredListGivesThatRowAndMarksTheFormChanged()
        {
            var lookUp = LedgerLookUp();
            string highlighted = null;
            lookUp.SelectedIndexChanged += delegate { highlighted = lookUp.SelectedValue; };

            User.Type(lookUp.Controls.OfType<TextBox>().Single(), "B");
            var list = (ListViewNormalPL)form.Controls.Find("lst_fcLedger", true).Single();
            Assert.Equal(2, list.Items.Count);
            list.Items[1].Selected = true;
            User.Raise(list, "OnKeyDown", new KeyEventArgs(Keys.Enter));
            User.Focus(form.Email);

            Assert.Equal("3", highlighted);
            Assert.Equal("3", lookUp.SelectedValue);
            Assert.Equal("Bravo", lookUp.SelectedDescription);
            Assert.True(form.ValueChangedStatus);
        }

        [Fact]
        public void LookUpShowsAValueWhoseCodeStartsAnotherAndGivesItsRowAsXml()
        {
            var lookUp = LedgerLookUp();
            lookUp.SelectedValue = "2";

            Assert.Equal("B", lookUp.SelectedCode);
            Assert.Equal("Beta & Co", lookUp.SelectedDescription);
            var row = new XmlDocument();
            row.LoadXml(lookUp.SelectedXml);
            Assert.Equal("Beta & Co", row.DocumentElement["Name"].InnerText);

            var empty = new FindControlPL();
            empty.LoadData(new DataTable { Columns = { "Code", "Name", "Id" } }, "Code", "Name", "Id");
            empty.SelectedValue = "2";
            Assert.Equal("", empty.SelectedValue);
        }

        [Fact]
        public void LookUpLeftOnANewCodeDropsTheEarlierValueAndTakesARowWithABlankName()
        {
            var lookUp = LedgerLookUp();
            lookUp.SelectedValue = "3";
            User.Focus(form.Email);
            bool found = false;
            lookUp.AfterFind += delegate { found = true; };
            TextBox code = lookUp.Controls.OfType<TextBox>().Single();
            var list = (ListViewNormalPL)form.Controls.Find("lst_fcLedger", true).Single();

            User.Focus(code);
            code.Text = "A";
            Assert.Single(list.Items);
            User.Focus(form.Email);

            Assert.False(list.Visible);
            Assert.True(found);
            Assert.Equal("", lookUp.SelectedValue);
            Assert.Equal("", lookUp.SelectedDescription);

            User.Focus(code);
            code.Text = "C";
            User.Raise(code, "OnKeyDown", new KeyEventArgs(Keys.Enter));
            Assert.Equal("4", lookUp.SelectedValue);
        }

        [Fact]
        public void RichTextBoxMarksTheFormOnlyOnARealEdit()
        {
            var notes = new RichTextBoxPL { Name = "rtbNotes", SpParameter = "@p_Notes", Top = 230, Text = "preset" };
            form.Controls.Add(notes);
            User.Show(form);
            User.Focus(notes);
            User.Focus(form.Email);
            Assert.False(form.ValueChangedStatus);
            notes.ControlValue = "loaded";

            User.Focus(notes);
            User.Focus(form.Email);
            Assert.False(form.ValueChangedStatus);

            User.Type(notes, " and edited");
            User.Focus(form.Email);
            Assert.True(form.ValueChangedStatus);
            Assert.Equal(Utils.TextEditColor(), notes.ForeColor);
        }

        [Fact]
        public void TextBoxTakesTheCommonFont()
        {
            var town = new TextBoxPL { Name = "txtTown", SpParameter = "@p_Town", Top = 230 };
            form.Controls.Add(town);
            form.Font = new Font(FontFamily.GenericSerif, 20f);
            User.Show(form);

            Assert.Equal(Utils.CommonFont, town.Font);
        }

        [Fact]
        public void CalendarHighlightsTheSelectedDateWhenFirstShown()
        {
            var calendar = new GarvaVan.Calendar { SpParameter = "@p_Joined", Top = 230, SelectedCellBackColor = Color.Lime };
            form.Controls.Add(calendar);
            User.Show(form);
            using (var bmp = new Bitmap(calendar.Width, calendar.Height))
            {
                calendar.DrawToBitmap(bmp, new Rectangle(Point.Empty, bmp.Size));

                bool framed = Enumerable.Range(0, bmp.Width).Any(x => Enumerable.Range(0, bmp.Height).Any(y => bmp.GetPixel(x, y).ToArgb() == Color.Lime.ToArgb()));
                Assert.True(framed);
            }
        }

        [Fact]
        public void CalendarRepaintLeavesTheFocusInAnotherField()
        {
            var calendar = new GarvaVan.Calendar { SpParameter = "@p_Joined", Top = 230 };
            form.Controls.Add(calendar);
            User.Show(form);
            User.Focus(form.Name);

            calendar.Refresh();
            Assert.True(form.Name.Focused);
        }

        [Fact]
        public void CalendarShowsADateLoadedThroughDataSourceAtOnce()
        {
            var calendar = new GarvaVan.Calendar { Name = "calJoined", SpParameter = "@p_Joined", Top = 230 };
            form.Controls.Add(calendar);
            User.Show(form);
            bool painted = false;
            calendar.Paint += delegate { painted = true; };

            form.DataSource = "<root><row><Id>7</Id><Joined>05-Mar-2024</Joined></row></root>";

            Assert.Equal(new DateTime(2024, 3, 5), calendar.SelectedDate);
            Assert.True(painted);
        }

        [Fact]
        public void LineKeepsItsSizeAndThickness()
        {
            var line = new Line();
            line.Orientation = Orientations.Horizontal;
            Assert.Equal(new Size(200, 1), line.Size);

            line.Orientation = Orientations.Vertical;
            line.LineThickness = 3;
            Assert.Equal(new Size(3, 200), line.Size);
        }

        [Fact]
        public void PressedButtonPaintsTheClickColours()
        {
            var button = new ButtonPL { UseGlobalSettings = false, Text = "", Size = new Size(80, 30) };
            button.ClickBackColor = Color.Red;
            button.ClickGradientColor = Color.Red;
            form.Controls.Add(button);
            User.Show(form);

            User.Raise(button, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            using (var bmp = new Bitmap(80, 30))
            {
                button.DrawToBitmap(bmp, new Rectangle(0, 0, 80, 30));
                Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(40, 15).ToArgb());
            }
        }

        DataGridViewPL Voucher(VouGrid.ACVoucherTypes type, out VouGrid voucher)
        {
            var ledgers = new DataTable();
            ledgers.Columns.Add("LedgerID");
            ledgers.Columns.Add("Name");
            ledgers.Columns.Add("LType");
            foreach (string id in new[] { "CASH", "BANK", "FEES" })
                ledgers.Rows.Add(id, id.ToLower(), "N");
            voucher = new VouGrid { Top = 230 };
            form.Controls.Add(voucher);
            voucher.LoadDropDown(ledgers, "Name", "LedgerID");
            voucher.VoucherTypes = type;
            var grid = (DataGridViewPL)voucher.Controls.Find("grd_voucher", false).Single();
            grid.SpParameter = "@p_Voucher";
            User.Show(form);
            return grid;
        }

        [Fact]
        public void ContraVoucherPrefillsTheCreditFromTheBalance()
        {
            VouGrid voucher;
            DataGridViewPL grid = Voucher(VouGrid.ACVoucherTypes.Contra, out voucher);
            var rows = (DataTable)grid.DataSource;
            rows.Rows.Add("CASH", "cash", "100", "");
            rows.Rows.Add("BANK", "bank", "", "");

            grid.CurrentCell = grid.Rows[0].Cells[2];
            grid.CurrentCell = grid.Rows[1].Cells[3];
            Assert.True(grid.BeginEdit(true));
            Assert.True(grid.EndEdit());
            grid.CurrentCell = grid.Rows[0].Cells[1];

            Assert.Equal("100.00", grid.Rows[1].Cells[3].Value);
            Assert.Contains("<led>BANK</led><nar>bank</nar><cr>100.00</cr>", voucher.GetData());
        }

        [Fact]
        public void JournalVoucherMirrorsEntriesAgainstALedgerWithATextId()
        {
            VouGrid voucher;
            DataGridViewPL grid = Voucher(VouGrid.ACVoucherTypes.Journal, out voucher);
            var rows = (DataTable)grid.DataSource;
            rows.Rows.Add("BANK", "bank", "", "60");
            rows.Rows.Add("CASH", "cash", "100", "");
            rows.Rows.Add("FEES", "fees & dues", "", "40");

            string xml = voucher.GetData();

            new XmlDocument().LoadXml(xml);

            Assert.Contains("<row><led>BANK</led><nar>bank</nar><cr>60</cr><dr></dr><vtype>3</vtype><oppled>CASH</oppled></row>", xml);
            Assert.Contains("<row><led>CASH</led><nar>cash</nar><cr></cr><dr>40</dr><vtype>3</vtype><oppled>FEES</oppled></row>", xml);
            Assert.Contains("<nar>fees &amp; dues</nar>", xml);
        }

        [Fact]
        public void VoucherIsRefusedUnlessItTalliesToTheCent()
        {
            VouGrid voucher;
            DataGridViewPL grid = Voucher(VouGrid.ACVoucherTypes.Payment, out voucher);
            var rows = (DataTable)grid.DataSource;
            rows.Rows.Add("BANK", "bank", "", "0.1");
            rows.Rows.Add("FEES", "fees", "", "0.2");
            rows.Rows.Add("CASH", "cash", "0.3", "");
            string xml = null;
            Assert.Empty(User.Dismissing(() => xml = voucher.GetData()));
            Assert.Contains("<oppled>CASH</oppled>", xml);

            // Debits now exceed credits; leaving a cell sets the totals.
            rows.Rows.Add("FEES", "fees", "30", "");
            grid.CurrentCell = grid.Rows[3].Cells[2];
            grid.CurrentCell = grid.Rows[0].Cells[1];
            Assert.Equal(new[] { "Alert" }, User.Dismissing(() => xml = voucher.GetData()));
            Assert.Equal("", xml);
        }
    }
}
