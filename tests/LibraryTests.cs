/*
 * Exercises library pieces through real controls on a shown EntryForm: MessageBoxPL answers and
 * default buttons, GroupBoxPL and panel painting read back from bitmaps, the grid's date cell,
 * designer type converters, and value handling in the combo, text box and calendar. The User
 * helpers answer dialogs with a WinForms timer that ticks on the UI thread while the modal box
 * pumps messages, so the Show call returns with the pressed result. The assembly attribute turns
 * off parallel runs, which keeps one test's dialogs out of another's scan of
 * Application.OpenForms.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CyteZo;
using DORLETIX;
using GarvaVan;
using PLEnums;
using Xunit;

namespace RALDEVEL.Tests
{
    /// <summary>
    /// The parts the build supplies, driven through the controls that use them: Utils' conversions,
    /// MessageBoxPL, GroupBoxPL, the date cell's DatePickerPL and the designer converters.
    /// </summary>
    public class LibraryTests : IDisposable
    {
        /// <summary>
        /// A fresh form per test, shown in the constructor and disposed in Dispose.
        /// </summary>
        EntryForm form = new EntryForm();

        public LibraryTests()
        {
            User.Show(form);
        }

        public void Dispose()
        {
            form.Dispose();
        }

        /// <summary>
        /// Each row presses the button with the given caption and expects the matching result. The
        /// returned captions prove that exactly one dialog, titled Ask, was answered.
        /// </summary>
        [Theory]
        [InlineData(MessageBoxPL.PLMessageBoxButtons.YesNoCancel, "&Yes", MessageBoxPL.PLDialogResults.Yes)]
        [InlineData(MessageBoxPL.PLMessageBoxButtons.YesNoCancel, "&No", MessageBoxPL.PLDialogResults.No)]
        [InlineData(MessageBoxPL.PLMessageBoxButtons.YesNoCancel, "&Cancel", MessageBoxPL.PLDialogResults.Cancel)]
        [InlineData(MessageBoxPL.PLMessageBoxButtons.RetryCancel, "&Retry", MessageBoxPL.PLDialogResults.Retry)]
        [InlineData(MessageBoxPL.PLMessageBoxButtons.AbortRetryIgnore, "&Ignore", MessageBoxPL.PLDialogResults.Ignore)]
        public void MessageBoxGivesTheButtonPressed(MessageBoxPL.PLMessageBoxButtons buttons, string pressed, MessageBoxPL.PLDialogResults expected)
        {
            MessageBoxPL.PLDialogResults result = MessageBoxPL.PLDialogResults.None;
            var captions = User.Answering(() => result = MessageBoxPL.Show("Sure?", "Ask", buttons, MessageBoxPL.PLMessageBoxIcon.Question), pressed);

            Assert.Equal(expected, result);
            Assert.Equal(new[] { "Ask" }, captions);
        }

        /// <summary>
        /// The number picks the default button counting from one, so 3 in Yes, No, Cancel lands on
        /// Cancel and 2 in Yes, No lands on No. Dismissing presses whichever button is active, as
        /// Enter would.
        /// </summary>
        [Theory]
        [InlineData(MessageBoxPL.PLMessageBoxButtons.YesNoCancel, 3, MessageBoxPL.PLDialogResults.Cancel)]
        [InlineData(MessageBoxPL.PLMessageBoxButtons.YesNo, 2, MessageBoxPL.PLDialogResults.No)]
        public void MessageBoxStartsOnTheDefaultButton(MessageBoxPL.PLMessageBoxButtons buttons, int defaultButton, MessageBoxPL.PLDialogResults expected)
        {
            MessageBoxPL.PLDialogResults result = MessageBoxPL.PLDialogResults.None;
            User.Dismissing(() => result = MessageBoxPL.Show("Sure?", "Ask", buttons, MessageBoxPL.PLMessageBoxIcon.Question, defaultButton));
            Assert.Equal(expected, result);
        }

        [Fact]
        public void GroupBoxPaintsAVerticalGradientInsideRoundedCorners()
        {
            // White fades to blue from top to bottom. Near the top, at y 2, red and blue both stay
            // above 230; near the bottom, at y 57, red falls below 30 while blue stays above 230.
            // The pixel at 0,0 matches the form's BackColor, so the rounded corner leaves it
            // unpainted.
            var box = new GroupBoxPL { Size = new Size(100, 60), BackgroundColor = Color.White, BackgroundGradient = Color.Blue };
            form.Controls.Add(box);
            using (var bmp = new Bitmap(100, 60))
            {
                box.DrawToBitmap(bmp, new Rectangle(0, 0, 100, 60));

                Color top = bmp.GetPixel(50, 2), bottom = bmp.GetPixel(50, 57);
                Assert.True(top.R > 230 && top.B > 230, top.ToString());
                Assert.True(bottom.R < 30 && bottom.B > 230, bottom.ToString());
                Assert.Equal(form.BackColor.ToArgb(), bmp.GetPixel(0, 0).ToArgb());
            }
        }

        [Fact]
        public void PanelRaisesPaintForItsHandlers()
        {
            // DrawToBitmap paints the panel, and a Paint handler attached from outside must still
            // run.
            bool painted = false;
            form.Panel.Paint += delegate { painted = true; };
            using (var bmp = new Bitmap(300, 80))
                form.Panel.DrawToBitmap(bmp, new Rectangle(0, 0, 300, 80));
            Assert.True(painted);
        }

        [Fact]
        public void DateCellTakesThePickedDateAsText()
        {
            // One calendar column bound to Due. BeginEdit must succeed so that EditingControl is
            // the date picker.
            var grid = new DataGridViewPL { Size = new Size(300, 100) };
            grid.Columns.Add(new PLCalendarColumn { Name = "Due", DataPropertyName = "Due" });
            form.Controls.Add(grid);
            grid.Rows.Add();
            grid.CurrentCell = grid.Rows[0].Cells[0];
            Assert.True(grid.BeginEdit(false));

            // The picker's own Value, as its drop-down sets it when the user picks a date.
            ((DateTimePicker)grid.EditingControl).Value = new DateTime(2024, 3, 5);
            Assert.True(grid.EndEdit());

            // The cell keeps text, not a DateTime: 5 March 2024 becomes 05-Mar-2024, with a
            // two-digit day, a short month name and a four-digit year.
            Assert.Equal("05-Mar-2024", grid.Rows[0].Cells[0].Value);
        }

        [Fact]
        public void DesignerConvertersDescribeTheirTypes()
        {
            // Each object is turned into an InstanceDescriptor and invoked to build a copy, which
            // must carry the constructor values: height 120, prefix and text, image size and
            // transparent colour.
            var panel = new PLInnerColapsPanel(120);
            var element = new TextElement("1.", "Intro", null);
            var images = new ImageSet(new Size(16, 16), Color.Magenta);

            var panelCopy = (PLInnerColapsPanel)Describe(panel).Invoke();
            var elementCopy = (TextElement)Describe(element).Invoke();
            var imagesCopy = (ImageSet)Describe(images).Invoke();

            Assert.Equal(120, panelCopy.ExpandedHeight);
            Assert.Equal("1.Intro", elementCopy.Prefix + elementCopy.Text);
            Assert.Equal(new Size(16, 16), imagesCopy.Size);
            Assert.Equal(Color.Magenta, imagesCopy.TransparentColor);

            // CreateInstance builds from named property values, with the first name given Red and
            // the second Green, so Foreground comes back Red and End comes back Green.
            var pair = (ColorPair)Rebuild(new ColorPair(), "Foreground", "Background");
            var gradient = (GradientColor)Rebuild(new GradientColor(), "Start", "End");
            Assert.Equal(Color.Red, pair.Foreground);
            Assert.Equal(Color.Green, gradient.End);
            // ConvertToString of a ColorPair gives the label Color Pair.
            Assert.Equal("Color Pair", TypeDescriptor.GetConverter(pair).ConvertToString(pair));
        }

        /// <summary>
        /// Checks CanConvertTo first, so an unsupported converter fails as an assertion rather than
        /// as a cast or conversion exception.
        /// </summary>
        static InstanceDescriptor Describe(object value)
        {
            TypeConverter converter = TypeDescriptor.GetConverter(value);
            Assert.True(converter.CanConvertTo(typeof(InstanceDescriptor)));
            return (InstanceDescriptor)converter.ConvertTo(value, typeof(InstanceDescriptor));
        }

        /// <summary>
        /// Feeds CreateInstance a Hashtable with two colour properties by name, after asserting
        /// GetCreateInstanceSupported.
        /// </summary>
        static object Rebuild(object value, string first, string second)
        {
            TypeConverter converter = TypeDescriptor.GetConverter(value);
            Assert.True(converter.GetCreateInstanceSupported());
            return converter.CreateInstance(new Hashtable { { first, Color.Red }, { second, Color.Green } });
        }

        [Fact]
        public void ComboBoxSelectsByTheTextOfANumericValue()
        {
            // ControlValue 2 selects the item whose value is 2 and shows its text, Paris; reading
            // it back gives the value, not the text.
            form.City.ControlValue = "2";

            Assert.Equal("Paris", form.City.Text);
            Assert.Equal("2", form.City.ControlValue);
        }

        [Fact]
        public void ComboBoxOnAPlainFormGivesABlankRowUntilAChoice()
        {
            // Outside EntryForm the combo still works once shown. After LoadData with one row,
            // London sits at index 1, so index 0 is a blank row. With SelectedIndex -1, the
            // selected row's Code converts through Utils.CnvToStr to an empty string.
            using (var plain = new Form())
            {
                var combo = new ComboBoxPL();
                plain.Controls.Add(combo);
                User.Show(plain);
                var cities = new DataTable();
                cities.Columns.Add("Code");
                cities.Columns.Add("City");
                cities.Rows.Add("1", "London");
                combo.LoadData(cities, "City", "Code");

                combo.SelectedIndex = -1;
                Assert.Equal("", Utils.CnvToStr(combo.GetSelectedRow["Code"]));
                combo.SelectedIndex = 1;
                Assert.Equal("London", combo.GetSelectedRow["City"]);
            }
        }

        [Fact]
        public void TextBoxFormatsAndCasesItsTextOnLeaving()
        {
            // Both boxes format only when they lose focus, which moving focus to Email brings
            // about. 1234.5 with two decimals becomes 1234.50, and nEW yORK in sentence case
            // becomes New york. The Leave handler attached from outside still runs.
            var amount = new TextBoxPL { Name = "txtAmount", DataType = TextDataType.Double, AfterDecimal = 2 };
            var city = new TextBoxPL { Name = "txtTown", TextCase = TextDataCase.Sentencecase };
            form.Panel.Controls.AddRange(new Control[] { amount, city });

            bool left = false;
            city.Leave += delegate { left = true; };
            User.Type(amount, "1234.5");
            User.Type(city, "nEW yORK");
            User.Focus(form.Email);

            Assert.Equal("1234.50", amount.Text);
            Assert.Equal("New york", city.Text);
            Assert.True(left);
        }

        [Fact]
        public void WatermarkNeverTakesThePlaceOfTheValue()
        {
            // After leaving with Leeds typed, ClearControl(false) keeps the text. Emptying the
            // box, typing York and leaving again gives York as ControlValue, not the watermark
            // Town.
            var town = new TextBoxPL { Name = "txtTown", Watermark = "Town" };
            form.Panel.Controls.Add(town);
            User.Type(town, "Leeds");
            User.Focus(form.Email);
            town.ClearControl(false);
            Assert.Equal("Leeds", town.Text);

            User.Focus(town);
            town.Text = "";
            User.Type(town, "York");
            Assert.Equal("York", town.Text);
            User.Focus(form.Email);
            Assert.Equal("York", town.ControlValue);
        }

        [Fact]
        public void CalendarReadsDatesAndClearsToToday()
        {
            var calendar = new GarvaVan.Calendar();
            form.Controls.Add(calendar);

            // An ISO timestamp with a time and an offset reads back as the date alone,
            // 05-Mar-2024. ClearControl(true) then sets SelectedDate to today.
            calendar.ControlValue = "2024-03-05T10:30:00+05:30";
            Assert.Equal("05-Mar-2024", calendar.ControlValue);

            calendar.ClearControl(true);
            Assert.Equal(DateTime.Today, calendar.SelectedDate);
        }
    }
}
