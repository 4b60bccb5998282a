using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CyteZo;
using DORLETIX;
using GarvaVan;
using NorvaVik;
using PLEnums;

namespace RALDEVEL.Tests
{
    /// <summary>
    /// A data-entry screen as a program builds one: fields inside the library's panel and tab
    /// pages, and a ButtonPL for each form action.
    /// </summary>
    class EntryForm : MasterForm
    {
        public const string Record =
            "<root><row><Id>7</Id><Name>Ada</Name><Email>ada@example.com</Email>" +
            "<Active>0</Active><City>2</City></row></root>";

        public PanelPL Panel = new PanelPL();
        public TextBoxPL Name = new TextBoxPL();
        public TextBoxPL Email = new TextBoxPL();
        public TabControlPL Tabs = new TabControlPL();
        public CheckBoxPL Active = new CheckBoxPL();
        public ComboBoxPL City = new ComboBoxPL();
        public LabelPL Note = new LabelPL();

        public EntryForm()
        {
            FindIDParameter = "@p_Id";
            Panel.SetBounds(0, 0, 300, 80);
            Name.Name = "txtName";
            Name.SpParameter = "@p_Name";
            Name.IsMandatory = true;
            Name.SetBounds(10, 10, 150, 20);
            Email.Name = "txtEmail";
            Email.SpParameter = "@p_Email";
            Email.DataType = TextDataType.Email;
            Email.SetBounds(10, 40, 150, 20);
            Panel.Controls.AddRange(new Control[] { Name, Email });

            Active.Name = "chkActive";
            Active.SpParameter = "@p_Active";
            City.Name = "cmbCity";
            City.SpParameter = "@p_City";
            City.Top = 30;
            DataTable cities = new DataTable();
            cities.Columns.Add("Code", typeof(int));
            cities.Columns.Add("City");
            cities.Rows.Add(1, "London");
            cities.Rows.Add(2, "Paris");
            City.LoadData(cities, "City", "Code");
            TabPage page = new TabPage("Details");
            page.Controls.AddRange(new Control[] { Active, City });
            Tabs.TabPages.Add(page);
            Tabs.SetBounds(0, 90, 300, 100);

            Note.Name = "lblNote";
            Note.Text = "Note";
            Note.Top = 200;
            Controls.AddRange(new Control[] { Panel, Tabs, Note });
        }

        public ButtonPL Button(ButtonTypes type)
        {
            ButtonPL button = new ButtonPL();
            button.ButtonType = type;
            button.Text = type.ToString();
            button.SetBounds(320, 10 + 30 * Controls.Count, 80, 25);
            Controls.Add(button);
            return button;
        }
    }
}
