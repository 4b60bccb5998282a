using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using DORLETIX;
using GarvaVan;
using NorvaVik;
using PLEnums;

namespace RALDEVEL.Example
{
    /// <summary>
    /// A customer screen on the library's base form: its fields go into ProcessXml on Save, Ok and
    /// Cancel, and "Load Sample" fills them from XML through DataSource.
    /// </summary>
    public class CustomerForm : MasterForm
    {
        private const string SampleRecord =
            "<root><row><Id>7</Id><Name>Ada Lovelace</Name><Email>ada@example.com</Email>" +
            "<Active>0</Active><City>2</City><Joined>05-Mar-2024</Joined></row></root>";

        private LabelPL lblName = new LabelPL();
        private LabelPL lblEmail = new LabelPL();
        private LabelPL lblCity = new LabelPL();
        private TextBoxPL txtName = new TextBoxPL();
        private TextBoxPL txtEmail = new TextBoxPL();
        private CheckBoxPL chkActive = new CheckBoxPL();
        private ComboBoxPL cmbCity = new ComboBoxPL();
        private GarvaVan.Calendar calJoined = new GarvaVan.Calendar();

        public CustomerForm()
        {
            Text = "Customer";
            ClientSize = new Size(570, 290);
            FindIDParameter = "@p_Id";

            AddLabel(lblName, "Name", 20);
            AddLabel(lblEmail, "E-mail", 55);
            AddLabel(lblCity, "City", 125);
            lblName.IsMandatory = true;

            txtName.Name = "txtName";
            txtName.SpParameter = "@p_Name";
            txtName.IsMandatory = true;
            txtName.ErrorMessage = "Please Enter A Name";
            txtName.SetBounds(90, 20, 180, 20);

            txtEmail.Name = "txtEmail";
            txtEmail.SpParameter = "@p_Email";
            txtEmail.DataType = TextDataType.Email;
            txtEmail.ErrorMessage = "Please Enter A Valid E-mail";
            txtEmail.SetBounds(90, 55, 180, 20);

            chkActive.Name = "chkActive";
            chkActive.SpParameter = "@p_Active";
            chkActive.Text = "Active";
            chkActive.SetBounds(90, 90, 180, 20);

            cmbCity.Name = "cmbCity";
            cmbCity.SpParameter = "@p_City";
            cmbCity.SetBounds(90, 125, 180, 20);
            DataTable cities = new DataTable();
            cities.Columns.Add("Code");
            cities.Columns.Add("City");
            cities.Rows.Add("1", "London");
            cities.Rows.Add("2", "Paris");
            cities.Rows.Add("3", "Rome");
            cmbCity.LoadData(cities, "City", "Code");

            calJoined.Name = "calJoined";
            calJoined.SpParameter = "@p_Joined";
            calJoined.Location = new Point(300, 20);

            Controls.AddRange(new Control[] { txtName, txtEmail, chkActive, cmbCity, calJoined });

            AddButton("btnLoad", "&Load Sample", ButtonTypes.Normal, 10).Click += new EventHandler(btnLoad_Click);
            AddButton("btnSave", "&Save", ButtonTypes.Save, 100);
            AddButton("btnOk", "O&k", ButtonTypes.Ok, 178);
            AddButton("btnCancel", "Ca&ncel", ButtonTypes.Cancel, 256).ConfirmationMessage = "Cancel this customer?";
            AddButton("btnDelete", "&Delete", ButtonTypes.Delete, 334);
            AddButton("btnClear", "C&lear", ButtonTypes.Clear, 412);
            AddButton("btnExit", "E&xit", ButtonTypes.Exit, 490);

            SaveAfterClick += new EventHandler(ShowProcessXml);
            OkAfterClick += new EventHandler(ShowProcessXml);
        }

        private void AddLabel(LabelPL label, string text, int top)
        {
            label.Name = "lbl" + text;
            label.Text = text;
            label.SetBounds(20, top, 65, 20);
            Controls.Add(label);
        }

        private ButtonPL AddButton(string name, string text, ButtonTypes type, int left)
        {
            ButtonPL button = new ButtonPL();
            button.Name = name;
            button.Text = text;
            button.ButtonType = type;
            button.SetBounds(left, 250, type == ButtonTypes.Normal ? 85 : 70, 25);
            Controls.Add(button);
            return button;
        }

        private void btnLoad_Click(object sender, EventArgs e)
        {
            DataSource = SampleRecord;
        }

        private void ShowProcessXml(object sender, EventArgs e)
        {
            // The dialog clips a long XML; standard output has all of it.
            Console.WriteLine(ProcessXml);
            MessageBoxPL.Show(ProcessXml, "ProcessXml");
        }

        [STAThread]
        public static void Main()
        {
            Application.Run(new CustomerForm());
        }
    }
}
