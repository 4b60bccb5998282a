/*
 * Turns the values of a form's save-listed controls into an XML parameter document for a cancel
 * request and stores it in the form's ProcessXml. Cancel walks the control names and stops at the
 * first control that reports invalid output or lacks an Sp-parameter. It then appends the find-ID
 * parameter if no control supplied it, adds a fixed mode row, drops exact duplicate rows and
 * serializes the table under a root element. Every failure path returns false and leaves
 * ProcessXml untouched.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Data;

namespace DORLETIX
{
    class DoCancel
    {
        public DoCancel() { }

        public Boolean Cancel(MasterForm FormObject)
        {
            ArrayList sCntrlClctn = FormObject.SaveCntrlCllctn;

            // Nothing is built when an earlier failure left CancelProcess true or the form needs
            // no XML; DoClear is what resets CancelProcess to false.
            if (!FormObject.CancelProcess && FormObject.ProcessXmlRequired)
            {

                DataTable outPutDt = new DataTable();

                outPutDt.TableName = "dtls";
                outPutDt.Columns.Add("arg");
                outPutDt.Columns.Add("val");
                // AddRow never assigns dttyp, so it stays empty in every row.
                outPutDt.Columns.Add("dttyp");


                for (int i = 0; i < sCntrlClctn.Count; i++)
                {
                    // Searches nested containers too; a name no longer on the form is skipped.
                    // Every listed control must implement IPLComProp, or the cast below throws.
                    Control[] found = FormObject.Controls.Find(sCntrlClctn[i].ToString(), true);
                    Control ctrl = found.Length > 0 ? found[0] : null;

                    if (ctrl != null)
                    {
                        IPLComProp PLControl = (IPLComProp)ctrl;
                        bool bValid = PLControl.IsValidOutPut;
                        string Emessage = PLControl.ErrorMessage;

                        if (!bValid)
                        {
                            MessageBoxPL.Show(Emessage, "Alert", MessageBoxPL.PLMessageBoxButtons.OK,
                                                                 MessageBoxPL.PLMessageBoxIcon.Information);
                            FormObject.CancelProcess = true;
                            ctrl.Focus();
                            return false;
                        }


                        string Argument = PLControl.SpParameter;
                        // Only the value is trimmed before storing; the parameter name is trimmed
                        // just for the blank check below, so any surrounding spaces stay in the
                        // XML.
                        string ControlValue = PLControl.ControlValue.Trim();

                        if (Argument.Trim() == "")
                        {
                            MessageBoxPL.Show("Please Enter Sp-Parameter In " + ctrl.Name, "Alert", MessageBoxPL.PLMessageBoxButtons.OK,
                                                                                               MessageBoxPL.PLMessageBoxIcon.Error);
                            FormObject.CancelProcess = true;
                            ctrl.Focus();
                            return false;
                        }
                        AddRow(outPutDt, Argument, ControlValue);
                    }
                }



                if (FormObject.FindIDRequiredInXML)
                {
                    // Single quotes are doubled for the filter expression, so a name O'x becomes
                    // arg = 'O''x'. The find-ID row is added only when no control already supplied
                    // that name.
                    DataRow[] res = outPutDt.Select("arg = '" + (FormObject.FindIDParameter ?? "").Replace("'", "''") + "'");
                    if (res.Length == 0) AddRow(outPutDt, FormObject.FindIDParameter, FormObject.FindID.ToString());
                }




                if (!FormObject.CancelProcess)
                {

                    if (FormObject.ModeRequiredInXML)
                    {
                        AddRow(outPutDt, "as_mode", "C");
                    }


                    // A distinct pass over all three columns collapses only rows that match
                    // entirely: two id=5 rows become one, but id=5 and id=6 both remain.
                    outPutDt = outPutDt.DefaultView.ToTable(true, new string[] { "arg", "val", "dttyp" });
                    DataSet dsxml = new DataSet();
                    dsxml.DataSetName = "root";
                    dsxml.Tables.Add(outPutDt);


                    FormObject.ProcessXml = dsxml.GetXml();
                    
                    return true;
                }
                else return false;
            }
            else return false;
        }


        private void AddRow(DataTable outPutDt, string Argument, string ControlValue)
        {
            DataRow dr = outPutDt.NewRow();
            dr["arg"] = Argument;
            dr["val"] = ControlValue;
            outPutDt.Rows.Add(dr);
        }
    }
}
