using System;
using System.Collections;
using System.Windows.Forms;

namespace DORLETIX
{
    class DoClear
    {
        public DoClear() { }

        /// <summary>
        /// Resets the listed controls and the form state so the next Save, Ok or Cancel starts
        /// fresh.
        /// </summary>
        public Boolean Clear(MasterForm FormObject)
        {
            ArrayList ClearClctn = FormObject.ClearCntrlClctn;

            for (int i = 0; i < ClearClctn.Count; i++)
            {
                // Searches nested containers too; a name no longer on the form is skipped.
                // Every listed control must implement IPLComProp, or the cast below throws.
                Control[] found = FormObject.Controls.Find(ClearClctn[i].ToString(), true);
                Control ctrl = found.Length > 0 ? found[0] : null;

                if (ctrl != null)
                {
                    IPLComProp PLControl = (IPLComProp)ctrl;
                    PLControl.ClearControl(true);
                }

            }

            // An empty FindID makes the next DoSave send mode "I".
            FormObject.FindID = "";
            // Without this reset, a cancelled run would keep Save, Ok and Cancel returning false.
            FormObject.CancelProcess = false;
            FormObject.ValueChangedStatus = false;
            return true;
        }
    }
}
