/*
 * Builds the XML parameter document for an OK request from the form's save-listed controls and
 * stores it in ProcessXml. Ok first adds the find-ID row when required, then walks the control
 * names and stops at the first invalid control or missing Sp-parameter. After that it appends a
 * mode row taken from the form's ProcessMode. Unlike the save and cancel builders it does not
 * merge rows; any parameter name seen twice, including a control that repeats the find-ID name,
 * rejects the whole request. Every failure returns false without touching ProcessXml.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Data;



namespace DORLETIX
{
    class DoOK
    {
        public DoOK()
        {

        }
        public Boolean Ok(MasterForm FormObject)
        {
            

            ArrayList sCntrlClctn = FormObject.SaveCntrlCllctn;

            // Returns false at once when an earlier failure left CancelProcess true or the form
            // needs no XML.
            if (!FormObject.CancelProcess && FormObject.ProcessXmlRequired)
            {

                DataTable outPutDt = new DataTable();

                outPutDt.TableName = "dtls";
                outPutDt.Columns.Add("arg");
                outPutDt.Columns.Add("val");
                outPutDt.Columns.Add("dttyp");

               
                
                // FindIDParameter must be non-null here because Trim is called on it; a blank name
                // skips the find-ID row entirely.
                if (FormObject.FindIDRequiredInXML && (FormObject.FindIDParameter.Trim() != "")) 
                    AddRow(outPutDt, FormObject.FindIDParameter, FormObject.FindID.ToString());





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
                        // Only the value is trimmed; the name goes into the row with any
                        // surrounding spaces, so ' id' and 'id' count as different names in the
                        // duplicate check.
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
                

                if (!FormObject.CancelProcess)
                {

                    // An empty ProcessMode adds no mode row, so the XML then carries no as_mode.
                    if (FormObject.ModeRequiredInXML && FormObject.ProcessMode != "") 
                        AddRow(outPutDt, "as_mode", FormObject.ProcessMode);
                    
                    
                    //--All Parameter Name Should Be Unique. Check For Them--//
                    // Counts distinct names only, so any repeated argument is rejected even with
                    // equal values. Four rows with three distinct names fail here.
                    if (outPutDt.Rows.Count != outPutDt.DefaultView.ToTable(true, new string[] { "arg" }).Rows.Count)
                    {
                        // This rejection sets CancelProcess but focuses no control.
                        MessageBoxPL.Show("Duplicate Sp-Parameter's Exist", "Alert", MessageBoxPL.PLMessageBoxButtons.OK,
                                                     MessageBoxPL.PLMessageBoxIcon.Error);
                        FormObject.CancelProcess = true;
                        return false;
                    }
                    else
                    {

                        // The table is added as built; the element names come from the table name
                        // dtls, its columns and the DataSet name root.
                        DataSet dsxml = new DataSet();
                        dsxml.DataSetName = "root";
                        dsxml.Tables.Add(outPutDt);

                        FormObject.ProcessXml = dsxml.GetXml();

                        return true;
                    }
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
