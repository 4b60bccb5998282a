/*
 * A panel that hosts a four-column voucher entry grid (ledger, particulars, debit, credit) with a
 * row of totals and a row of balances beneath it, and turns the entered lines into XML.
 * LoadDropDown binds the ledger list and creates the grid's table. When the user leaves a ledger
 * cell, that ledger's LType and the current voucher type decide which amount cell is locked, and
 * every cell leave recomputes the totals. The balance labels are shared state: SetTotals writes
 * them, and the prefill code and isValidData read their text back as numbers. GetData validates,
 * cuts the rows into consecutive groups whose credits and debits net to zero, and emits one vou
 * element per group, pairing rows with an opposite ledger where one is found.
 */
using GarvaVan;
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Xsl;

namespace CyteZo
{
    /// <summary>
    /// The grid, its four columns and both label rows are fields created with the instance;
    /// AddControls attaches them and OnResize positions them.
    /// </summary>
    public class VouGrid:System.Windows.Forms.Panel
    {
        /// <summary>
        /// Starts as Receipt, but the constructor assigns Payment through the property, so a newly
        /// constructed control is in Payment mode.
        /// </summary>
        private ACVoucherTypes _voucherTypes=ACVoucherTypes.Receipt;

        /// <summary>
        /// These four names serve as the grid table's column names, as the columns'
        /// DataPropertyName, and inside DataTable.Select filter strings; the combo's data source
        /// must also carry a column under the ledger ID name.
        /// </summary>
        string _ledgerIDColName ="LedgerID";
        string _particularsColName="Particulars";
        string _debitColName="debit";
        string _creditColName="credit";

        /// <summary>
        /// The event handlers identify the amount columns by Index, while SetDebitCreditColumn and
        /// SetTotals reach cells by the Names set in AddGridColumns.
        /// </summary>
        GarvaVan.PLComboxBoxColumn cmb_Ledger=new GarvaVan.PLComboxBoxColumn();
        GarvaVan.PLTextBoxColumn txt_particulars=new GarvaVan.PLTextBoxColumn();
        GarvaVan.PLTextBoxColumn txt_debit=new GarvaVan.PLTextBoxColumn();
        GarvaVan.PLTextBoxColumn txt_credit = new GarvaVan.PLTextBoxColumn();

        GarvaVan.DataGridViewPL _ObjGrdVou = new DataGridViewPL();
        RichTextBox _ObjRchTxtNar = new RichTextBox();
        Label lbl_DR = new Label();
        Label lbl_Cr = new Label();
        Label lbl_totalCaption = new Label();
        /// <summary>
        /// At most one of the two balance labels is non-empty at a time; its N2 text is the amount
        /// still needed on that side.
        /// </summary>
        Label lbl_balDr = new Label();
        Label lbl_balCr = new Label();
        Label lbl_balTotalDr = new Label();
        Label lbl_balTotalCr = new Label();
        Label lbl_balTotalCaption = new Label();

        ContextMenu _LstMenu = new System.Windows.Forms.ContextMenu();
        MenuItem _DeleteRow = new System.Windows.Forms.MenuItem();

        [CategoryAttribute("DORLETIXAdds")]
        public event System.EventHandler VoucherChanged;

        /// <summary>
        /// The setter only stores the type and raises VoucherChanged, on every assignment even when
        /// the value is unchanged; it does not revisit rows already locked by SetDebitCreditColumn.
        /// </summary>
        public ACVoucherTypes  VoucherTypes
        {
            set{
                
                _voucherTypes=value;
                if (VoucherChanged!= null)
                    VoucherChanged(this, EventArgs.Empty);
            }
            get{ return _voucherTypes;}
        }
        
        public string LedgerIDColName
        {
            set{_ledgerIDColName=value;}
            get{ return _ledgerIDColName;}
        }
        public string ParticularsColName
        {
            set{_particularsColName=value;}
            get{ return _particularsColName;}
        }
        public string DebitColName
        {
            set{_debitColName=value;}
            get{ return _debitColName;}
        }
        public string CreditColName
        {
            set{_creditColName=value;}
            get{ return _creditColName;}
        }
        /// <summary>
        /// These numeric values are written as the vtype element of every GetData row, Payment as 0
        /// through Journal as 3.
        /// </summary>
        public enum ACVoucherTypes
        {
            Payment = 0,
            Receipt = 1,
            Contra = 2,
            Journal = 3
        }

        public VouGrid()
        {
            InitializeComponent();
            _ObjGrdVou.Name = "grd_voucher";
            AddControls();
            // The VoucherChanged raised here reaches no handler, since none can be attached before
            // the constructor returns.
            VoucherTypes = ACVoucherTypes.Payment;
        }

        protected override void OnCreateControl()
        {
            _ObjGrdVou.CellBeginEdit += new DataGridViewCellCancelEventHandler(_ObjGrdVou_CellBeginEdit);
            _ObjGrdVou.AfterRowDelete += new EventHandler(_ObjGrdVou_AfterRowDelete);
            _ObjGrdVou.CellLeave += new DataGridViewCellEventHandler(_ObjGrdVou_CellLeave);
            _ObjGrdVou.CellEnter += new DataGridViewCellEventHandler(_ObjGrdVou_CellEnter);
            // The grid holds the focus, so its function keys are handed to OnKeyDown.
            _ObjGrdVou.KeyDown += delegate(object sender, KeyEventArgs k) { OnKeyDown(k); };
            base.OnCreateControl();
        }

        /// <summary>
        /// In Journal and Contra, an empty debit or credit cell is prefilled from the balance label
        /// when editing starts. Those labels carry N2 formatting, so the commas are stripped.
        /// </summary>
        void _ObjGrdVou_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            string cellText = DORLETIX.Utils.CnvToStr(_ObjGrdVou.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);

            // Example: after SetTotals leaves lbl_balDr at 1,250.00, starting to edit an empty
            // debit cell in a Journal puts 1250.00 into it; Payment and Receipt get their prefill
            // from SetDebitCreditColumn instead.
            if((e.ColumnIndex == txt_debit.Index && _voucherTypes == ACVoucherTypes.Journal && cellText == string.Empty)||
                (e.ColumnIndex == txt_debit.Index && _voucherTypes == ACVoucherTypes.Contra && cellText == string.Empty))
            {
                if (lbl_balDr.Text!=string.Empty)
                    _ObjGrdVou.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = lbl_balDr.Text.Replace(",", "");
            }
            else if ((e.ColumnIndex == txt_credit.Index && _voucherTypes == ACVoucherTypes.Journal && cellText == string.Empty) ||
                (e.ColumnIndex == txt_credit.Index && _voucherTypes == ACVoucherTypes.Contra && cellText == string.Empty))
            {
                if (lbl_balCr.Text!=string.Empty)
                    _ObjGrdVou.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = lbl_balCr.Text.Replace(",", "");
            }

        }

        void _ObjGrdVou_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Landing on a read-only cell sends a Tab, so keyboard entry skips the amount cell
            // that SetDebitCreditColumn locked and moves on to the next cell.
            if (_ObjGrdVou.Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly == true)
                System.Windows.Forms.SendKeys.Send("{TAB}");
        }

        void _ObjGrdVou_CellLeave(object sender, DataGridViewCellEventArgs e)
        { 
            // On the ledger combo, the edit is committed first so that Value holds the newly
            // chosen ledger ID before it is looked up.
            if (e.ColumnIndex == cmb_Ledger.Index)
            {
                if (_ObjGrdVou.IsCurrentCellInEditMode) _ObjGrdVou.EndEdit();
                string LedgerID = DORLETIX.Utils.CnvToStr(_ObjGrdVou.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
                // LedgerType defaults to N but is only passed on when the ledger is found, so an
                // unknown or empty ledger ID leaves the row's amount cells as they were.
                string LedgerType="N";
                DataTable objDtblTemp = (DataTable)cmb_Ledger.DataSource;
                // Quotes in the ID are doubled so the Select filter stays a valid string literal;
                // the combo's DataSource must be a DataTable holding the ledger ID column and an
                // LType column.
                DataRow[] objDrowTemp=objDtblTemp.Select(_ledgerIDColName+" = '"+LedgerID.Replace("'", "''") +"'");
                if (objDrowTemp.Length != 0)
                {
                     // LType is upper-cased, so the B and C tests in SetDebitCreditColumn also
                     // match lower-case values.
                     LedgerType = DORLETIX.Utils.CnvToStr(objDrowTemp[0]["LType"]).ToUpper();
                    SetDebitCreditColumn(LedgerType, e.RowIndex);
                }
            }

            // Any cell still in edit is committed before the totals are recomputed; otherwise
            // SetTotals would sum the old value.
            if (_ObjGrdVou.Rows[e.RowIndex].Cells[e.ColumnIndex].IsInEditMode == true)
                _ObjGrdVou.EndEdit();
          SetTotals();
          string cellText = DORLETIX.Utils.CnvToStr(_ObjGrdVou.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
          // In Journal and Contra a filled debit cell sends one more Tab after the leave, so focus
          // moves a further cell along, past the credit cell of the same row when tabbing forward.
          if ((e.ColumnIndex == txt_debit.Index && _voucherTypes == ACVoucherTypes.Journal && cellText != string.Empty) ||
               (e.ColumnIndex == txt_debit.Index && _voucherTypes == ACVoucherTypes.Contra && cellText != string.Empty))                
          {
              System.Windows.Forms.SendKeys.Send("{TAB}");
          }
        }

        void _ObjGrdVou_AfterRowDelete(object sender, EventArgs e)
        {
            // Deleting a row changes the sums, so the totals and balance labels are recomputed.
            SetTotals();
        }

        protected override void OnResize(EventArgs eventargs)
        {
            // The grid keeps a one-pixel margin and leaves 100 pixels below it for the total and
            // balance rows.
            _ObjGrdVou.Location = new Point(1, 1);
            _ObjGrdVou.Width = Width - 2;
            _ObjGrdVou.Height = Height - 100;
            // Labels are laid out right to left from the grid's right edge, each overlapping its
            // neighbour by one pixel so the single borders meet; they sit under the amount columns
            // because those fixed 150-pixel columns are the rightmost ones.
            lbl_Cr.Location = new Point(_ObjGrdVou.Right - lbl_Cr.Width, _ObjGrdVou.Bottom-1);
            lbl_DR.Location = new Point(lbl_Cr.Left - lbl_DR.Width+1, _ObjGrdVou.Bottom-1);
            lbl_totalCaption.Location = new Point(lbl_DR.Left - lbl_totalCaption.Width, _ObjGrdVou.Bottom - 1);

            // The balance row repeats that layout one label height lower, again overlapping the
            // row above by a pixel.
            lbl_balCr.Location = new Point(_ObjGrdVou.Right - lbl_Cr.Width, lbl_Cr.Bottom-1);
            lbl_balDr.Location = new Point(lbl_balCr.Left - lbl_balDr.Width+1, lbl_DR.Bottom-1);
            lbl_balTotalCaption.Location = new Point(lbl_balDr.Left - lbl_balTotalCaption.Width, lbl_totalCaption.Bottom-1);


            base.OnResize(eventargs);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F5) VoucherTypes = VouGrid.ACVoucherTypes.Payment;
            else if (e.KeyCode == Keys.F6) VoucherTypes = VouGrid.ACVoucherTypes.Receipt;
            else if (e.KeyCode == Keys.F7) VoucherTypes = VouGrid.ACVoucherTypes.Journal;
            else if (e.KeyCode == Keys.F8) VoucherTypes = VouGrid.ACVoucherTypes.Contra;

            // The event still goes to the base class, so KeyDown handlers on the panel also see F5
            // to F8.
            base.OnKeyDown(e);
        }

        public void LoadDropDown(DataTable CmbDataSource, string DisplayMember,string ValueMember)
        {
            // A second call empties the rows already entered but keeps the same bound table; only
            // the first call creates it, through AddDataSource.
            if (_ObjGrdVou.DataSource != null)
                ClearGrid();
            // CellLeave looks the cell value up in this table's ledger ID column, so ValueMember
            // should yield the values held there.
            cmb_Ledger.DisplayMember = DisplayMember;
            cmb_Ledger.ValueMember = ValueMember;
            cmb_Ledger.DataSource = CmbDataSource;
            AddDataSource();
        }

        /// <summary>
        /// Returns an empty string when isValidData fails; otherwise root holds one vou per group,
        /// each with row elements carrying led, nar, cr, dr, vtype and oppled. The work is done on
        /// a copy of the grid's table, so the Slno and opphead columns and the added rows never
        /// reach the grid.
        /// </summary>
        public string GetData()
        {
            string rootTag = "<root>";
            string voucherTag = "<vou>";
            string rowTag = "<row>";
            string xml = string.Empty;


            if (isValidData())
            {
                double dblCRTotal = 0;
                double dblDRTotal = 0;
                // voucherRow is the group number; it advances each time the running credit and
                // debit totals net to zero at the cent.
                int voucherRow = 1;
                DataTable entries = ((DataTable)_ObjGrdVou.DataSource).Copy();
                    entries.Columns.Add("Slno", typeof(int));


                    // Example: debit 100, credit 60, credit 40, debit 50, credit 50 gives Slno 1,
                    // 1, 1, 2, 2, as the running difference goes -100, -40, 0, then -50, 0. A row
                    // with both amounts zero adds nothing, so at the start of a group it closes a
                    // group of its own.
                    for (int i = 0; i < entries.Rows.Count; i++)
                    {
                        double credit = DORLETIX.Utils.CnvToDouble(entries.Rows[i][_creditColName]);
                        double debit = DORLETIX.Utils.CnvToDouble(entries.Rows[i][_debitColName]);

                        entries.Rows[i]["Slno"] = voucherRow;
                    // A row with both amounts set counts only its credit here.
                    if (credit != 0)
                        {
                            dblCRTotal += credit;
                        }
                        else if (debit != 0)
                        {
                            dblDRTotal += debit;
                        }
                        if (Math.Round(dblCRTotal - dblDRTotal, 2) == 0)
                        {
                            dblCRTotal = 0;
                            dblDRTotal = 0;
                             voucherRow++;
                        }
                    }

                    xml = rootTag;

                    DataTable groups;
                    
                    // ToTable with distinct set to true yields each Slno once, in first-appearance
                    // order.
                    groups = entries.DefaultView.ToTable(true, new string[] { "Slno" });
                    for (int j = 0; j < groups.Rows.Count; j++)
                    {
                        // maxAmt tracks the largest amount seen so far in the group; crT and drT
                        // count only the rows that raised it, not every row of a side.
                        double maxAmt = 0.0;
                        string opID = "";
                        string oppName = "";
                       
                        
                        int crT = 0;
                        int drT = 0;
                        // The filter reuses the shared DefaultView of entries and is overwritten
                        // on each pass.
                        entries.DefaultView.RowFilter = "slno = " + groups.Rows[j]["slno"].ToString();
                        // Each group becomes its own table, so the removals and additions below
                        // affect only that group's output.
                        DataTable group = entries.DefaultView.ToTable();
                        group.Columns.Add("opphead");

                        // Example: credit 40 on L1, credit 60 on L2 and debit 100 on L3 raise the
                        // maximum three times, giving crT 2, drT 1 and opID L3. With the debit of
                        // 100 listed first, no later row beats it, crT stays 0 and the group gets
                        // no opposite ledger.
                        for (int i = 0; i < group.Rows.Count; i++)
                        {
                            double credit2 = DORLETIX.Utils.CnvToDouble(group.Rows[i][_creditColName]);
                            double debit2 = DORLETIX.Utils.CnvToDouble(group.Rows[i][_debitColName]);
                            if (credit2!=0)
                            {
                                if (credit2>maxAmt)
                                {
                                    opID = DORLETIX.Utils.CnvToStr(group.Rows[i][_ledgerIDColName]);
                                    ++crT;
                                    maxAmt=credit2;
                                }
                            }
                            else if (debit2 != 0)
                            {
                                if (debit2 > maxAmt)
                                {
                                    opID = DORLETIX.Utils.CnvToStr(group.Rows[i][_ledgerIDColName]);
                                    ++drT;
                                    maxAmt = debit2;
                                }
                            }
                            
                        }
                        // Unless both sides raised the maximum at least once, opID is cleared and
                        // the group is written with an empty oppled.
                        if (crT == 0 || drT == 0)
                            opID = "";
                        else
                        {
                          // The first row holding the chosen ledger ID is taken out of the group;
                          // its particulars become the narration of every mirrored row added
                          // below.
                          DataRow[] drOpp= group.Select(_ledgerIDColName + " = '" + opID.Replace("'", "''") + "'");
                          if (drOpp.Length != 0)
                           {
                             oppName = DORLETIX.Utils.CnvToStr(drOpp[0][_particularsColName]);
                             group.Rows.Remove(drOpp[0]);
                             group.AcceptChanges();
                           }
                        
                        }

                        // The count is taken before the loop, so the mirrored rows appended inside
                        // it are not visited again.
                        int rCount=group.Rows.Count;
                       

                        for (int i = 0; i < rCount; i++)
                        {

                            double credit2 = DORLETIX.Utils.CnvToDouble(group.Rows[i][_creditColName]);
                            double debit2 = DORLETIX.Utils.CnvToDouble(group.Rows[i][_debitColName]);
                            string ledid2 = DORLETIX.Utils.CnvToStr(group.Rows[i][_ledgerIDColName]);
                            string srno = DORLETIX.Utils.CnvToStr(group.Rows[i]["Slno"]);
                            // opphead on each original row names the opposite ledger, or is empty
                            // when none was chosen.
                            group.Rows[i]["opphead"] = opID;
                            if (opID!=string.Empty)
                            {
                                // Rows.Add fills by position: ledger ID, particulars, debit,
                                // credit, Slno, opphead, the order AddDataSource created plus the
                                // two added columns. In the L1, L2, L3 example, L1's credit of 40
                                // gains a row for L3 with debit 40 and opphead L1, and L2's credit
                                // of 60 gains one with debit 60; together they replace the removed
                                // debit of 100.
                                if (credit2 != 0)
                                    group.Rows.Add(opID, oppName, credit2, string.Empty, srno, ledid2);
                                else
                                    group.Rows.Add(opID, oppName, string.Empty, debit2, srno, ledid2);
                            }
                        }
                        xml += voucherTag;
                        
                        for (int i = 0; i < group.Rows.Count; i++)
                        {                            

                                string ledid = DORLETIX.Utils.CnvToStr(group.Rows[i][_ledgerIDColName]);
                                string naration = DORLETIX.Utils.CnvToStr(group.Rows[i][_particularsColName]);
                                string credit = DORLETIX.Utils.CnvToStr(group.Rows[i][_creditColName]);
                                string debit = DORLETIX.Utils.CnvToStr(group.Rows[i][_debitColName]);
                                // vType is the same for every row, since the whole grid carries a
                                // single voucher type.
                                string vType = DORLETIX.Utils.CnvToStr((int)VoucherTypes);
                                string opphead = DORLETIX.Utils.CnvToStr(group.Rows[i]["opphead"]);

                                xml += rowTag;
                                // Ledger ID, narration and opposite ledger are XML-escaped; cr and
                                // dr are written as they stand in the table, and one of them may
                                // be an empty string.
                                xml = xml + "<led>" + System.Security.SecurityElement.Escape(ledid) + "</led>";
                                xml = xml + "<nar>" + System.Security.SecurityElement.Escape(naration) + "</nar>";
                                xml = xml + "<cr>" + credit + "</cr>";
                                xml = xml + "<dr>" + debit + "</dr>";
                                xml = xml + "<vtype>" + vType + "</vtype>";
                                xml = xml + "<oppled>" + System.Security.SecurityElement.Escape(opphead) + "</oppled>";

                                // Closing tags are made by turning the opening tag's < into </.
                                xml += rowTag.Replace("<", "</");                           
                            
                        }

                        xml += voucherTag.Replace("<", "</");
                    }

                xml += rootTag.Replace("<", "</");
            }

            return xml;
        }

        private void AddControls()
        {
            _ObjGrdVou.BackgroundColor = Color.White;
            _ObjGrdVou.RowHeadersVisible = false;
 
            AddGridColumns();

            lbl_Cr.AutoSize = false;
            lbl_DR.AutoSize = false;
            lbl_Cr.TextAlign = ContentAlignment.MiddleRight;
            lbl_DR.TextAlign = ContentAlignment.MiddleRight;
            // Label widths are copied from the amount columns, so AddGridColumns must run first to
            // set them to 150; AutoSize is turned off above so these widths hold.
            lbl_DR.Width =txt_debit.Width;
            lbl_Cr.Width =txt_credit.Width;

            lbl_DR.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            lbl_Cr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;


            lbl_balCr.AutoSize = false;
            lbl_balDr.AutoSize = false;
            lbl_balCr.TextAlign = ContentAlignment.MiddleRight;
            lbl_balDr.TextAlign = ContentAlignment.MiddleRight;
            lbl_balDr.Width = txt_debit.Width;
            lbl_balCr.Width = txt_credit.Width;

            lbl_balDr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            lbl_balCr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;

            lbl_totalCaption.TextAlign = ContentAlignment.MiddleRight;
            lbl_totalCaption.Text = "Total";

            lbl_balTotalCaption.TextAlign = ContentAlignment.MiddleRight;
            lbl_balTotalCaption.Text = "Balance";




            // Controls are only added here; OnResize sets their positions.
            this.Controls.Add(_ObjGrdVou);
            this.Controls.Add(lbl_Cr);
            this.Controls.Add(lbl_DR);
            this.Controls.Add(lbl_totalCaption);
            this.Controls.Add(lbl_balCr);
            this.Controls.Add(lbl_balDr);
            
            this.Controls.Add(lbl_balTotalCaption);
        }

        private void AddGridColumns() 
        {
            _ObjGrdVou.Font = DORLETIX.Utils.CommonFont;
            // Ledger and Particulars fill the spare width, leaving the two fixed 150-pixel amount
            // columns at the right edge, where OnResize places the labels.
            cmb_Ledger.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            txt_particulars.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            txt_particulars.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            txt_particulars.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            
            cmb_Ledger.HeaderText = "Ledger";
            cmb_Ledger.Name ="cmb_Ledger";
            cmb_Ledger.DisplayStyleForCurrentCellOnly = true;
            // DataPropertyName is bound from the name fields as they stand during construction, so
            // changing a ColName property later does not rebind these columns.
            cmb_Ledger.DataPropertyName = _ledgerIDColName;

            txt_particulars.HeaderText = "Particulars";
            txt_particulars.Name = "txt_particulars" ;
            txt_particulars.DataPropertyName = _particularsColName;

            txt_debit.HeaderText="Debit";
            txt_debit.Name = "txt_debit";
            txt_debit.Width = 150;
            txt_debit.DataPropertyName =_debitColName;
            txt_debit.DataType = PLEnums.TextDataType.Double;
            txt_debit.AfterDecimal = 2; 


            txt_credit.HeaderText="Credit";
            txt_credit.Name = "txt_credit";
            txt_credit.Width = 150;
            txt_credit.DataPropertyName = _creditColName;
            txt_credit.DataType = PLEnums.TextDataType.Double;
            txt_credit.AfterDecimal = 2; 
            
            // The order here sets the column Index values that the cell event handlers compare
            // against.
            _ObjGrdVou.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.cmb_Ledger, this.txt_particulars, this.txt_debit, this.txt_credit});

             // Header visual styles are turned off so the header BackColor set below is actually
             // shown.
             _ObjGrdVou.EnableHeadersVisualStyles = false;
             System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
             dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(193, 220, 252);
             _ObjGrdVou.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;

             System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
             dataGridViewCellStyle2.BackColor = System.Drawing.Color.WhiteSmoke;
             _ObjGrdVou.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle2;

             txt_debit.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
             txt_credit.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
        }

        private void AddDataSource()
        {
           
            // The table is only created when none is bound; after that, only ClearGrid empties it.
            if (_ObjGrdVou.DataSource == null)
            {
                // The columns are untyped, so they hold strings; their order (ledger ID,
                // particulars, debit, credit) is what GetData relies on when it adds rows by
                // position.
                DataTable objDataTable = new DataTable();
                objDataTable.Columns.Add(_ledgerIDColName);
                objDataTable.Columns.Add(_particularsColName);
                objDataTable.Columns.Add(_debitColName);
                objDataTable.Columns.Add(_creditColName);
                _ObjGrdVou.DataSource =objDataTable ;
            }
        }

        /// <summary>
        /// For Payment, a ledger whose LType is B or C takes the credit side and any other ledger
        /// takes the debit side; Receipt reverses this. The chosen side's cell is unlocked, the
        /// other is cleared and locked, and an amount already on the wrong side is moved across.
        /// Journal and Contra leave the row unchanged.
        /// </summary>
        private void SetDebitCreditColumn(string LedgerType, int RowIndex)
        {
            if(_voucherTypes == ACVoucherTypes.Payment)
            {
                // Example in Payment: a row with debit 500 switched to a B ledger ends with credit
                // 500 and a locked, empty debit; had both cells been empty, the credit would take
                // the value shown in lbl_balCr, if any.
                if(LedgerType=="B" || LedgerType=="C" )
                {
                    // Check debit value
                    if (DORLETIX.Utils.CnvToStr(_ObjGrdVou.Rows[RowIndex].Cells["txt_debit"].Value) != string.Empty)
                        _ObjGrdVou.Rows[RowIndex].Cells["txt_credit"].Value = _ObjGrdVou.Rows[RowIndex].Cells["txt_debit"].Value;

                    _ObjGrdVou.Rows[RowIndex].Cells["txt_debit"].Value ="";
                    _ObjGrdVou.Rows[RowIndex].Cells["txt_debit"].ReadOnly = true;

                    _ObjGrdVou.Rows[RowIndex].Cells["txt_credit"].ReadOnly = false;
                    double creditDefault = DORLETIX.Utils.CnvToDouble(_ObjGrdVou.Rows[RowIndex].Cells["txt_credit"].Value);
                    // The prefill only runs when the cell is still zero or empty after the move,
                    // so a moved amount is never overwritten.
                    if (lbl_balCr.Text != string.Empty  && creditDefault == 0)
                        _ObjGrdVou.Rows[RowIndex].Cells["txt_credit"].Value = lbl_balCr.Text.Replace(",","");
                }
                else//Other combination 
                {

                    if (DORLETIX.Utils.CnvToStr(_ObjGrdVou.Rows[RowIndex].Cells["txt_credit"].Value) != string.Empty)
                        _ObjGrdVou.Rows[RowIndex].Cells["txt_debit"].Value = _ObjGrdVou.Rows[RowIndex].Cells["txt_credit"].Value;
                    _ObjGrdVou.Rows[RowIndex].Cells["txt_credit"].Value = "";
                    _ObjGrdVou.Rows[RowIndex].Cells["txt_credit"].ReadOnly = true;

                    _ObjGrdVou.Rows[RowIndex].Cells["txt_debit"].ReadOnly = false;

                    double debitDefault = DORLETIX.Utils.CnvToDouble(_ObjGrdVou.Rows[RowIndex].Cells["txt_debit"].Value);
                    if (lbl_balDr.Text != string.Empty && debitDefault == 0) 
                        _ObjGrdVou.Rows[RowIndex].Cells["txt_debit"].Value = lbl_balDr.Text.Replace(",", "");
                }

            }
            else if (_voucherTypes == ACVoucherTypes.Receipt)
            {
                if (LedgerType == "B" || LedgerType == "C")
                {
                    // check for credit value
                    if (DORLETIX.Utils.CnvToStr(_ObjGrdVou.Rows[RowIndex].Cells["txt_credit"].Value) != string.Empty)
                        _ObjGrdVou.Rows[RowIndex].Cells["txt_debit"].Value = _ObjGrdVou.Rows[RowIndex].Cells["txt_credit"].Value;

                    _ObjGrdVou.Rows[RowIndex].Cells["txt_credit"].Value = "";
                    _ObjGrdVou.Rows[RowIndex].Cells["txt_credit"].ReadOnly = true;

                    _ObjGrdVou.Rows[RowIndex].Cells["txt_debit"].ReadOnly = false;
                    double debitDefault = DORLETIX.Utils.CnvToDouble(_ObjGrdVou.Rows[RowIndex].Cells["txt_debit"].Value);
                 if (lbl_balDr.Text != string.Empty && debitDefault == 0)
                 {
                        _ObjGrdVou.Rows[RowIndex].Cells["txt_debit"].Value = lbl_balDr.Text.Replace(",", "");
                }
            }
                else
                {
                    if (DORLETIX.Utils.CnvToStr(_ObjGrdVou.Rows[RowIndex].Cells["txt_debit"].Value) != string.Empty)
                        _ObjGrdVou.Rows[RowIndex].Cells["txt_credit"].Value = _ObjGrdVou.Rows[RowIndex].Cells["txt_debit"].Value;
                    
                    _ObjGrdVou.Rows[RowIndex].Cells["txt_debit"].Value = "";
                    _ObjGrdVou.Rows[RowIndex].Cells["txt_debit"].ReadOnly = true;

                    _ObjGrdVou.Rows[RowIndex].Cells["txt_credit"].ReadOnly = false;

                    double creditDefault = DORLETIX.Utils.CnvToDouble(_ObjGrdVou.Rows[RowIndex].Cells["txt_credit"].Value);
                  if (lbl_balCr.Text != string.Empty && creditDefault == 0)
                  {
                        _ObjGrdVou.Rows[RowIndex].Cells["txt_credit"].Value = lbl_balCr.Text.Replace(",", "");
                    }

                }


            }
            else if (_voucherTypes == ACVoucherTypes.Journal)
            {               
            }
            else if (_voucherTypes == ACVoucherTypes.Contra)
            { }
        }

        private void RemoveRow(int RowID)
        {

        }

        /// <summary>
        /// Sums every grid row's amounts into the N2 total labels and fills just one balance label
        /// when the sides differ at the cent. The balance goes on the short side: debit 500 against
        /// credit 300 gives 200, shown as 200.00 in lbl_balCr with lbl_balDr empty, and that is
        /// what a new credit cell is then prefilled with.
        /// </summary>
        private void SetTotals()
        {
            double dblCreditTotal = 0;
            double dblDebitTotal = 0;
            double dblBalance = 0;

            for (int i = 0; i < _ObjGrdVou.Rows.Count; i++)
            {
                dblCreditTotal += DORLETIX.Utils.CnvToDouble(_ObjGrdVou.Rows[i].Cells["txt_credit"].Value);
                dblDebitTotal += DORLETIX.Utils.CnvToDouble( _ObjGrdVou.Rows[i].Cells["txt_debit"].Value);
            }
            lbl_Cr.Text = dblCreditTotal.ToString("N2");
            lbl_DR.Text = dblDebitTotal.ToString("N2");
            // Rounding to two places keeps floating-point residue, such as 0.1 + 0.2 - 0.3, from
            // showing up as a balance.
            dblBalance = Math.Round(dblDebitTotal - dblCreditTotal, 2);
            if (dblBalance != 0)
            {
                if (dblBalance > 0)
                {
                    lbl_balCr.Text = dblBalance.ToString("N2");
                    lbl_balDr.Text = "";
                }
                else
                {
                    lbl_balDr.Text = (0 - dblBalance).ToString("N2");
                    lbl_balCr.Text = "";
                }

            }
            else
            {
                lbl_balDr.Text = "";
                  lbl_balCr.Text = "";
            }
        }


        /// <summary>
        /// This shows its own message and returns false. GetData then returns an empty string.
        /// Only one balance label is ever filled, so their sum is the outstanding balance. For
        /// Journal and Contra only the overall balance is checked.
        /// </summary>
        internal bool isValidData()
        {
            if (_voucherTypes == ACVoucherTypes.Payment)
            {
               double dblBalance =DORLETIX.Utils.CnvToDouble( lbl_balDr.Text.Replace(",", "")) + DORLETIX.Utils.CnvToDouble( lbl_balCr.Text.Replace(",", ""));
                    if (dblBalance != 0)
                    {
                        DORLETIX.MessageBoxPL.Show("Account Not Tally", "Alert", DORLETIX.MessageBoxPL.PLMessageBoxButtons.OK,
                                                DORLETIX.MessageBoxPL.PLMessageBoxIcon.Warning);
                        return false;
                    }
                    else
                    {
                        if (!isValidDataEntry()) return false;
                    }
                

            }
            else if (_voucherTypes == ACVoucherTypes.Receipt)
            {
              double dblBalance =DORLETIX.Utils.CnvToDouble( lbl_balCr.Text.Replace(",", "")) + DORLETIX.Utils.CnvToDouble( lbl_balDr.Text.Replace(",", ""));
                    if (dblBalance != 0)
                    {
                        DORLETIX.MessageBoxPL.Show("Account Not Tally", "Alert", DORLETIX.MessageBoxPL.PLMessageBoxButtons.OK,
                                                DORLETIX.MessageBoxPL.PLMessageBoxIcon.Warning);
                        return false;
                    }
                    else
                    {
                        if (!isValidDataEntry()) return false;
                    }


            }
            else if (_voucherTypes == ACVoucherTypes.Journal || _voucherTypes == ACVoucherTypes.Contra)
            {
                double dblBalCrText =DORLETIX.Utils.CnvToDouble( lbl_balCr.Text.Replace(",", ""));
                double dblBalDrText =DORLETIX.Utils.CnvToDouble( lbl_balDr.Text.Replace(",", ""));
                if ( dblBalCrText != 0 || dblBalDrText != 0)
                {
                    DORLETIX.MessageBoxPL.Show("Account Not Tally", "Alert", DORLETIX.MessageBoxPL.PLMessageBoxButtons.OK,
                                            DORLETIX.MessageBoxPL.PLMessageBoxIcon.Warning);
                    return false;
                }
                
            }
            return true;
        }

        /// <summary>
        /// Repeats GetData's grouping by running balance and checks each group with isTally,
        /// showing one message and stopping at the first group that fails. Example: an all-zero row
        /// after a closed group forms its own group, which isTally rejects because all its amounts
        /// are zero.
        /// </summary>
        private bool isValidDataEntry()
        {
            double dblCRTotal = 0;
            double dblDRTotal = 0;
            int voucherRow = 1;

            DataTable entries = ((DataTable)_ObjGrdVou.DataSource).Copy();
            entries.Columns.Add("Slno", typeof(int));
            for (int i = 0; i < entries.Rows.Count; i++)
            {
                double credit = DORLETIX.Utils.CnvToDouble(entries.Rows[i][_creditColName]);
                double debit = DORLETIX.Utils.CnvToDouble(entries.Rows[i][_debitColName]);

                entries.Rows[i]["Slno"] = voucherRow;
                if (credit != 0)
                    dblCRTotal += credit;
                else if (debit != 0)
                    dblDRTotal += debit;

                if (Math.Round(dblCRTotal - dblDRTotal, 2) == 0)
                {
                    dblCRTotal = 0;
                    dblDRTotal = 0;
                    voucherRow++;
                }
            }

            DataTable groups;
            groups = entries.DefaultView.ToTable(true, new string[] { "Slno" });
            for (int j = 0; j < groups.Rows.Count; j++)
            {

                // entries is a copy, so this filter never changes what the grid shows.
                entries.DefaultView.RowFilter = "slno = " + groups.Rows[j]["slno"].ToString();

                DataTable group = entries.DefaultView.ToTable();
                if (!isTally(group))
                {
                    DORLETIX.MessageBoxPL.Show("Account Not Tally", "Alert", DORLETIX.MessageBoxPL.PLMessageBoxButtons.OK,
                                         DORLETIX.MessageBoxPL.PLMessageBoxIcon.Warning);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// A group fails when it has more than one debit and more than one credit row, when all
        /// amounts are zero, or when its sides differ to the cent, one side empty included. Any
        /// row whose credit is zero counts as a debit row, even if its debit is also zero.
        /// </summary>
        private bool isTally(DataTable group)
        {
           
             int crTimes =0;
             int drTimes =0;
             double db = 0.0;
             double cr = 0.0;
            for (int i = 0; i < group.Rows.Count; i++)
            {
                double credit = DORLETIX.Utils.CnvToDouble(group.Rows[i][_creditColName]);
                double debit = DORLETIX.Utils.CnvToDouble(group.Rows[i][_debitColName]);
                db += debit;
                cr +=credit;
                if (credit != 0)
                {
                    crTimes++;
                }
                else
                {
                    drTimes++;
                }
   
            }
            // Example: debits 30 and 70 against credits 60 and 40 fail here even though they
            // balance, while a debit of 100 against credits 60 and 40 passes all three tests.
            if (drTimes > 1 && crTimes > 1)
            {
                return false;
            }
            else if (db == 0 && cr == 0)
            {
                return false;
            }
            else if (Math.Round(db - cr, 2) != 0)
            {
                return false;
            }
            return true;

        }

        /// <summary>
        /// The rows are cleared and AcceptChanges leaves no pending row states, so the same bound
        /// table is reused empty.
        /// </summary>
        private void ClearGrid()
        {
            DataTable dt=(DataTable)_ObjGrdVou.DataSource;
            dt.Rows.Clear();
            dt.AcceptChanges();
        }

		 #region Component Designer generated code
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the designer container, then lets the base Panel dispose its child
			// controls.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Sets only the control name and a default size of 708 by 336; OnResize lays out the
		/// contents from whatever size results.
		/// </summary>
		private void InitializeComponent()
		{
            this.SuspendLayout();
            // 
            // VouGrid
            // 
            this.Name = "VouGrid";
            this.Size = new System.Drawing.Size(708, 336);
            this.ResumeLayout(false);

        }
		#endregion
    }
}
