/*
 * Base form that scans its own controls on load and then runs the Save, Delete, Cancel, Ok, Clear
 * and Exit flows against them. OnLoad calls GetCntrls, which walks containers recursively and
 * fills a scratch table of saveable fields, the clear list and a map from column name to control
 * name; CreateSaveCollection then turns the table into SaveCntrlCllctn in tab order. Setting
 * DataSource parses XML, copies its first row into the mapped controls and sets FindID. Each Do*
 * method resets CancelProcess, raises a Before event whose handlers may set CancelProcess to stop
 * the flow, calls a worker class, and then raises After events and clears the fields through
 * DoClear.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Xml;
using System.Windows.Forms;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace DORLETIX
{
    /// <summary>
    /// Properties in the DORLETIXAdds category are grouped there in the designer's property grid;
    /// the three collections are hidden from it with Browsable(false).
    /// </summary>
    public class MasterForm : Form
    {
        /// <summary>
        /// Decides whether DoSave saves or shows "No Changes Made", and whether DoClear and DoExit
        /// ask to save first. OnLoad resets it to false after the scan.
        /// </summary>
        private bool _valueChangedStatus = false;
        /// <summary>
        /// Each Do* method sets it back to false on entry. A Before or After handler that sets
        /// CancelProcess to true skips the remaining steps of that flow.
        /// </summary>
        private bool _cancelProcess = false;
        /// <summary>
        /// This class stores these three flags and exposes them through properties, but never reads
        /// them itself.
        /// </summary>
        private bool _processXmlRequired = true, _findIdRequired = true, _modeRequired = true;
        /// <summary>
        /// Empty means no record is loaded: DoDelete and DoCancel refuse to run without it, and
        /// DoSaveAs empties it before saving. setData fills it from the loaded row.
        /// </summary>
        private string _findID = "";
        /// <summary>
        /// Tab index of the container GetCntrls is currently scanning. It becomes the leading
        /// digits of each field's ordering key.
        /// </summary>
        private int _parentTabIndex = 0;
        /// <summary>
        /// Names of saveable fields, sorted by their ordering key in CreateSaveCollection.
        /// </summary>
        private ArrayList _SaveCntrlCllctn = new ArrayList();
        /// <summary>
        /// Names of fields whose ClearingRequired is true, in the order GetCntrls reached them.
        /// </summary>
        private ArrayList _ClearCntrlClctn = new ArrayList();
        /// <summary>
        /// Maps upper-case column names to control names. setData uses it to route each DataSet
        /// column to a control.
        /// </summary>
        private Hashtable _AllCntrlCllctn = new Hashtable();
        private string _processMode = "S";
        private string _findIDParameter = "";
        private string _dataSource = "";
        private string _processXml = "";
        string _ConfirmationMessage = string.Empty, _SucessMessage = string.Empty;
        /// <summary>
        /// Scratch table of ControlName and TabIndex rows, used only while OnLoad builds the save
        /// order.
        /// </summary>
        DataTable _tempTable = new DataTable();
        /// <summary>
        /// One ToolTip shared by every field whose Tooltip text is not blank.
        /// </summary>
        ToolTip _toolTipObj = new ToolTip();
        private string _helpUrl = "";
        private IContainer components = null;

        public MasterForm()
        {
            InitializeComponent();
        }

        #region Properties

        [Category("DORLETIX")]
        [DefaultValue("")]
        public string HelpUrl
        {
            set { _helpUrl = value; }
            get { return _helpUrl; }
        }
        [Category("DORLETIXAdds")]
        public string SucessMessage
        {
            get { return _SucessMessage; }
            set { _SucessMessage = value; }
        }

        [Category("DORLETIXAdds")]
        public string ConfirmationMessage
        {
            get { return _ConfirmationMessage; }
            set { _ConfirmationMessage = value; }
        }

        /// <summary>
        /// Setting it does more than store the text: setData immediately pushes the XML's first row
        /// into the controls found through AllCntrlCllctn. OnLoad rebuilds that map, so the value
        /// has to be set after load for its columns to reach the fields.
        /// </summary>
        [Category("DORLETIXAdds"), Browsable(true)]
        public string DataSource
        {
            set
            {
                this._dataSource = value;
                setData(value);
            }
            get
            {
                return this._dataSource;
            }
        }

        [Category("DORLETIXAdds"), Browsable(true)]
        public string ProcessMode
        {
            set
            {
                this._processMode = value;
            }
            get
            {
                return this._processMode;
            }
        }

        [Category("DORLETIXAdds"), Browsable(true)]
        public string ProcessXml
        {
            set
            {
                // Line breaks (CR/LF pairs, "\n" under Mono) are stripped, so the XML is stored on
                // a single line.
                this._processXml = value.Replace(Environment.NewLine, "");
            }
            get
            {
                return this._processXml;
            }
        }

        /// <summary>
        /// The text after its first underscore names the column that setData reads FindID from.
        /// </summary>
        [Category("DORLETIXAdds"), Browsable(true)]
        public string FindIDParameter
        {
            set
            {
                this._findIDParameter = value;
            }
            get
            {
                return this._findIDParameter;
            }
        }


        [Category("DORLETIXAdds"), Browsable(true)]
        public bool ModeRequiredInXML
        {
            set
            {
                this._modeRequired = value;
            }
            get
            {
                return this._modeRequired;
            }
        }


        [Category("DORLETIXAdds"), Browsable(true)]
        public bool FindIDRequiredInXML
        {
            set
            {
                this._findIdRequired = value;
            }
            get
            {
                return this._findIdRequired;
            }
        }

        [Category("DORLETIXAdds"), Browsable(true)]
        public bool ValueChangedStatus
        {
            set
            {
                this._valueChangedStatus = value;
            }
            get
            {
                return this._valueChangedStatus;
            }
        }

        [Category("DORLETIXAdds"), Browsable(true)]
        public bool CancelProcess
        {
            set
            {
                this._cancelProcess = value;
            }
            get
            {
                return this._cancelProcess;
            }
        }

        [Category("DORLETIXAdds"), Browsable(true)]
        public bool ProcessXmlRequired
        {
            set
            {
                this._processXmlRequired = value;
            }
            get
            {
                return this._processXmlRequired;
            }
        }

        [Category("DORLETIXAdds"), Browsable(true)]
        public string FindID
        {
            set
            {
                this._findID = value;
            }
            get
            {
                return this._findID;
            }
        }

        /// <summary>
        /// OnLoad replaces all three collections with new ones, so values assigned to them before
        /// load are discarded.
        /// </summary>
        [Category("DORLETIXAdds"), Browsable(false)]
        public ArrayList SaveCntrlCllctn
        {
            set
            {
                this._SaveCntrlCllctn = value;
            }
            get
            {
                return this._SaveCntrlCllctn;
            }
        }

        [Category("DORLETIXAdds"), Browsable(false)]
        public ArrayList ClearCntrlClctn
        {
            set
            {
                this._ClearCntrlClctn = value;
            }
            get
            {
                return this._ClearCntrlClctn;
            }
        }

        [Category("DORLETIXAdds"), Browsable(false)]
        public Hashtable AllCntrlCllctn
        {
            set
            {
                this._AllCntrlCllctn = value;
            }
            get
            {
                return this._AllCntrlCllctn;
            }
        }
        #endregion

        #region Events

        /// <summary>
        /// Before events receive a string naming the action as sender ("Save", "Delete", "Ok",
        /// "Clear", or "Cancel" for SaveBeforeClick raised by DoCancel). After events and
        /// ExitBeforeClick receive the form itself.
        /// </summary>
        [Category("DORLETIXAdds")]
        public event EventHandler SaveBeforeClick;

        [Category("DORLETIXAdds")]
        public event EventHandler SaveAfterClick;

        [Category("DORLETIXAdds")]
        public event EventHandler OkBeforeClick;

        [Category("DORLETIXAdds")]
        public event EventHandler OkAfterClick;

        [Category("DORLETIXAdds")]
        public event EventHandler ClearBeforeClick;

        [Category("DORLETIXAdds")]
        public event EventHandler ClearAfterClick;

        [Category("DORLETIXAdds")]
        public event EventHandler DeleteBeforeClick;

        [Category("DORLETIXAdds")]
        public event EventHandler DeleteAfterClick;

        [Category("DORLETIXAdds")]
        public event EventHandler ExitBeforeClick;

        #endregion

        /// <summary>
        /// Rebuilds every collection on each load. KeyPreview lets the form see Escape before the
        /// focused control does. GetCntrls has to run before CreateSaveCollection, because the
        /// latter sorts the rows the former adds.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            _SaveCntrlCllctn = new ArrayList();
            _ClearCntrlClctn = new ArrayList();
            _AllCntrlCllctn = new Hashtable();
            KeyPreview = true;
            // The scratch table is needed only inside this block. SaveCntrlCllctn keeps just the
            // names copied out of it.
            using (_tempTable = new DataTable())
            {
                _tempTable.Columns.Add("ControlName");
                // The column is typed int so that keys GetCntrls builds as strings sort as
                // numbers. A field with tab index 5 inside a container with tab index 2 gets
                // "2005", stored as 2005. A top-level field with tab index 12 gets "0012", stored
                // as 12, so it sorts first.
                _tempTable.Columns.Add("TabIndex", typeof(int));
                GetCntrls(Controls);
                CreateSaveCollection();
            }
            _valueChangedStatus = false;
            base.OnLoad(e);
        }

        /// <summary>
        /// Because KeyPreview is on, Escape closes the form from any control. It calls Close
        /// directly rather than DoExit, so no unsaved-changes prompt appears.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                this.Close();
            base.OnKeyDown(e);
        }

        #region Events Process

        /// <summary>
        /// Works on FormObject rather than on this, so one form can drive the save of another.
        /// Order: validity check, SaveBeforeClick, the DoSave worker when values changed, an
        /// optional confirmation, then SaveAfterClick, ClearAfterClick, the DoClear worker and the
        /// success message. Returns the worker's result, replaced by the clear's result when the
        /// clear runs; a Cancel answer returns false.
        /// </summary>
        public bool DoSave(MasterForm FormObject)
        {
            bool IsSave = true;
            MessageBoxPL.PLDialogResults answer = MessageBoxPL.PLDialogResults.Yes;
            FormObject.CancelProcess = false;
            if (!DORLETIX.Utils.IsValid())
                return false;
            if (FormObject.SaveBeforeClick != null)
                FormObject.SaveBeforeClick("Save", EventArgs.Empty);
            if (!FormObject.CancelProcess)
            {
                // With nothing changed the worker is skipped and IsSave becomes false, so the
                // After events and the clear below do not run.
                if (FormObject.ValueChangedStatus)
                {
                    DoSave doSaveObj = new DoSave();
                    IsSave = doSaveObj.Save(FormObject);
                }
                else
                {
                    MessageBoxPL.Show("No Changes Made", "Alert", MessageBoxPL.PLMessageBoxButtons.OK, MessageBoxPL.PLMessageBoxIcon.Information);
                    IsSave = false;
                }
                // These reads use this instance's message and flag. They are the same as
                // FormObject's only when FormObject is this form. With no ConfirmationMessage
                // there is no prompt, and answer stays Yes.
                if (_ConfirmationMessage.Trim() != string.Empty && !_cancelProcess)
                    answer = MessageBoxPL.Show(_ConfirmationMessage, "Save", MessageBoxPL.PLMessageBoxButtons.YesNoCancel, MessageBoxPL.PLMessageBoxIcon.Question);
                if (answer == MessageBoxPL.PLDialogResults.Yes && !_cancelProcess)
                {
                    if (IsSave && !FormObject.CancelProcess)
                    {
                        if (FormObject.SaveAfterClick != null)
                            FormObject.SaveAfterClick(FormObject, EventArgs.Empty);
                    }
                    // This check is separate from the one above so that a SaveAfterClick handler
                    // can set CancelProcess and keep the saved values on screen.
                    if (IsSave && !FormObject.CancelProcess)
                    {
                        // In this flow ClearAfterClick is raised before the DoClear worker runs,
                        // not after it.
                        if (FormObject.ClearAfterClick != null)
                            FormObject.ClearAfterClick(FormObject, EventArgs.Empty);
                        DoClear clearDataObj = new DoClear();

                        IsSave = clearDataObj.Clear(FormObject);
                    }
                    // At this point IsSave holds the clear's result, so the message appears only
                    // when both the save and the clear succeeded.
                    if (IsSave && _SucessMessage.Trim() != string.Empty && !_cancelProcess)
                        MessageBoxPL.Show(_SucessMessage, "Save", MessageBoxPL.PLMessageBoxButtons.OK, MessageBoxPL.PLMessageBoxIcon.Information);
                }
                else if (answer == MessageBoxPL.PLDialogResults.No)
                {
                    // No skips SaveAfterClick and the success message, but still clears the fields
                    // after a successful save.
                    if (IsSave && !FormObject.CancelProcess)
                    {
                        if (FormObject.ClearAfterClick != null)
                            FormObject.ClearAfterClick(FormObject, EventArgs.Empty);
                        DoClear clearDataObj = new DoClear();
                        IsSave = clearDataObj.Clear(FormObject);
                    }
                }
                else
                    IsSave = false;
            }
            else
                IsSave = false;
            return IsSave;
        }

        /// <summary>
        /// FindID is emptied before DoSave runs, so the save starts with no record loaded. The
        /// result of DoSave is discarded.
        /// </summary>
        public void DoSaveAs(MasterForm FormObject)
        {
            FormObject.FindID = "";
            this.DoSave(FormObject);
        }

        /// <summary>
        /// Unlike DoSave, no worker class is called here. A Yes answer leads only to
        /// DeleteAfterClick, ClearAfterClick and the DoClear worker, each skipped once a handler
        /// sets CancelProcess.
        /// </summary>
        public bool DoDelete(MasterForm FormObject)
        {
            FormObject.CancelProcess = false;
            bool IsSave = true;
            if (!DORLETIX.Utils.IsValid())
                return false;
            if (FormObject.DeleteBeforeClick != null)
                FormObject.DeleteBeforeClick("Delete", EventArgs.Empty);
            if (!FormObject.CancelProcess)
            {
                if (FormObject.FindID != "")
                {
                    MessageBoxPL.PLDialogResults answer = MessageBoxPL.Show("Are You Sure Want To Delete This Record ?", "Alert", MessageBoxPL.PLMessageBoxButtons.YesNo, MessageBoxPL.PLMessageBoxIcon.Question);
                    if (answer == MessageBoxPL.PLDialogResults.Yes)
                        IsSave = true;
                    else if (answer == MessageBoxPL.PLDialogResults.No)
                        IsSave = false;
                }
                else
                {
                    MessageBoxPL.Show("Please Find Before Delete ", "Alert", MessageBoxPL.PLMessageBoxButtons.OK, MessageBoxPL.PLMessageBoxIcon.Information);
                    IsSave = false;
                }
                if (IsSave && !FormObject.CancelProcess)
                {
                    if (FormObject.DeleteAfterClick != null)
                        FormObject.DeleteAfterClick(FormObject, EventArgs.Empty);
                }
                if (IsSave && !FormObject.CancelProcess)
                {
                    if (FormObject.ClearAfterClick != null)
                        FormObject.ClearAfterClick(FormObject, EventArgs.Empty);
                    DoClear clearDataObj = new DoClear();
                    IsSave = clearDataObj.Clear(FormObject);
                }
            }
            else
                IsSave = false;
            return IsSave;
        }
        
        /// <summary>
        /// Asks for confirmation, then reuses the Save events: SaveBeforeClick is raised with
        /// "Cancel" as sender, followed by the DoCancel worker, SaveAfterClick, ClearAfterClick,
        /// the DoClear worker and the success message. Handlers can tell this flow from a save only
        /// by that sender string.
        /// </summary>
        public bool DoCancel(MasterForm FormObject)
        {
            FormObject.CancelProcess = false;
            bool bCancel = true;
            if (!DORLETIX.Utils.IsValid())
                return false;
            if (!FormObject.CancelProcess)
            {
                if (FormObject.FindID != "")
                {
                    // The prompt text is this instance's ConfirmationMessage, even when FormObject
                    // is another form.
                    MessageBoxPL.PLDialogResults answer = MessageBoxPL.Show(_ConfirmationMessage, "Cancel", MessageBoxPL.PLMessageBoxButtons.YesNo, MessageBoxPL.PLMessageBoxIcon.Question);
                    if (answer == MessageBoxPL.PLDialogResults.Yes)
                    {
                        FormObject.CancelProcess = false;
                        if (!DORLETIX.Utils.IsValid())
                            return false;
                        if (FormObject.SaveBeforeClick != null)
                            FormObject.SaveBeforeClick("Cancel", EventArgs.Empty);
                        if (!FormObject.CancelProcess)
                        {
                            DoCancel doCancelObj = new DoCancel();
                            bCancel = doCancelObj.Cancel(FormObject);
                            if (bCancel && !FormObject.CancelProcess)
                            {
                                if (FormObject.SaveAfterClick != null)
                                    FormObject.SaveAfterClick(FormObject, EventArgs.Empty);
                            }
                            if (bCancel && !FormObject.CancelProcess)
                            {
                                if (FormObject.ClearAfterClick != null)
                                    FormObject.ClearAfterClick(FormObject, EventArgs.Empty);
                                DoClear clearDataObj = new DoClear();
                                bCancel = clearDataObj.Clear(FormObject);
                            }
                            if (bCancel && _SucessMessage.Trim() != string.Empty && !_cancelProcess)
                                MessageBoxPL.Show(_SucessMessage, "Cancel", MessageBoxPL.PLMessageBoxButtons.OK, MessageBoxPL.PLMessageBoxIcon.Information);
                        }
                        else
                            bCancel = false;
                    }
                    else if (answer == MessageBoxPL.PLDialogResults.No)
                    {
                        // No returns false without clearing, so the loaded record stays on screen.
                        bCancel = false;
                    }
                }
                else
                {
                    MessageBoxPL.Show("Please Find Before Cancel ", "Alert", MessageBoxPL.PLMessageBoxButtons.OK, MessageBoxPL.PLMessageBoxIcon.Information);
                    bCancel = false;
                }
            }
            else
                bCancel = false;
            return bCancel;
        }
        
        /// <summary>
        /// Follows the same steps as DoSave, without the changed-values check or any prompt:
        /// OkBeforeClick, the DoOK worker, OkAfterClick, then ClearAfterClick and the DoClear
        /// worker. Returns the worker's result, replaced by the clear's result when the clear runs.
        /// </summary>
        public bool DoOk(MasterForm FormObject)
        {
            FormObject.CancelProcess = false;
            bool IsSave = true;
            if (!DORLETIX.Utils.IsValid())
                return false;
            if (FormObject.OkBeforeClick != null)
                FormObject.OkBeforeClick("Ok", EventArgs.Empty);
            if (!FormObject.CancelProcess)
            {
                DoOK doOkObj = new DoOK();
                IsSave = doOkObj.Ok(FormObject);
               
                if (IsSave && !FormObject.CancelProcess)
                {
                    if (FormObject.OkAfterClick != null)
                        FormObject.OkAfterClick(FormObject, EventArgs.Empty);
                }
                if (IsSave && !FormObject.CancelProcess)
                {
                    if (FormObject.ClearAfterClick != null)
                        FormObject.ClearAfterClick(FormObject, EventArgs.Empty);
                    DoClear clearDataObj = new DoClear();
                    IsSave = clearDataObj.Clear(FormObject);
                }
            }
            else
                IsSave = false;
            return IsSave;
        }

        /// <summary>
        /// With unsaved changes the user chooses: Yes hands over to DoSave and returns its result,
        /// No clears without saving, and Cancel keeps the fields. Without changes the fields are
        /// cleared straight away. Here ClearAfterClick is raised after the DoClear worker, the
        /// reverse of the other flows.
        /// </summary>
        public bool DoClear(MasterForm FormObject)
        {
            FormObject.CancelProcess = false;
            bool IsSave = true;
            if (!DORLETIX.Utils.IsValid())
                return false;
            if (FormObject.ClearBeforeClick != null)
                FormObject.ClearBeforeClick("Clear", EventArgs.Empty);
            if (!FormObject.CancelProcess)
            {              
                if (FormObject.ValueChangedStatus)
                {
                    MessageBoxPL.PLDialogResults answer = MessageBoxPL.Show("Values Are Changed Do You Want To Save ?", "Alert", MessageBoxPL.PLMessageBoxButtons.YesNoCancel, MessageBoxPL.PLMessageBoxIcon.Question);
                    // DoSave raises ClearAfterClick itself when it clears.
                    if (answer == MessageBoxPL.PLDialogResults.Yes)
                        return FormObject.DoSave(FormObject);
                    else if (answer == MessageBoxPL.PLDialogResults.No)
                    {
                        DoClear clearDataObj = new DoClear();
                        IsSave = clearDataObj.Clear(FormObject);
                    }
                    else if (answer == MessageBoxPL.PLDialogResults.Cancel)
                        IsSave = false;
                }
                else
                {
                    DoClear clearDataObj = new DoClear();
                    IsSave = clearDataObj.Clear(FormObject);
                }
                if (IsSave && !FormObject.CancelProcess)
                {
                    if (FormObject.ClearAfterClick != null)
                        FormObject.ClearAfterClick(FormObject, EventArgs.Empty);
                }
            }
            else
                IsSave = false;
            return IsSave;
        }

        /// <summary>
        /// Yes saves through DoSave and closes only when that returns true. No closes without
        /// saving. Cancel, or a handler setting CancelProcess in ExitBeforeClick, leaves the form
        /// open and returns false.
        /// </summary>
        public bool DoExit(MasterForm FormObject)
        {
            FormObject.CancelProcess = false;
            bool IsSave = true;
            if (!DORLETIX.Utils.IsValid())
                return false;
            if (FormObject.ExitBeforeClick != null)
                FormObject.ExitBeforeClick(FormObject, EventArgs.Empty);
            if (!FormObject.CancelProcess)
            {
                if (FormObject.ValueChangedStatus)
                {
                    MessageBoxPL.PLDialogResults answer = MessageBoxPL.Show("Values Are Changed Do You Want To Save ?", "Alert", MessageBoxPL.PLMessageBoxButtons.YesNoCancel, MessageBoxPL.PLMessageBoxIcon.Question);
                    if (answer == MessageBoxPL.PLDialogResults.Yes)
                    {
                        IsSave = FormObject.DoSave(FormObject);
                    }
                    else if (answer == MessageBoxPL.PLDialogResults.No)
                    {
                        FormObject.Close();
                    }
                    else if (answer == MessageBoxPL.PLDialogResults.Cancel)
                        IsSave = false;
                }
                else
                {
                    FormObject.Close();
                }
                if (IsSave && !FormObject.CancelProcess)
                {
                    FormObject.Close();
                }
            }
            else
                IsSave = false;
            if (IsSave)
                FormObject.Close();
            return IsSave;
        }

        public void DoNormal(MasterForm FormObject)
        {
        }

        #endregion

        #region Custom Functions

        /// <summary>
        /// Uses only the first row of the first table; when the conversion yields null, no tables
        /// or no rows, the fields are left as they are. Each column name, upper-cased, is looked up
        /// in AllCntrlCllctn, and the matching control, searched for through all nested children,
        /// gets the cell text through IPLComProp.ControlValue. Columns with no mapped control, or
        /// mapped to a name starting with "lbl", are skipped.
        /// </summary>
        private void setData(string StringXml)
        {
            System.Data.DataSet ds = DORLETIX.Utils.CnvXMLToDataSet(StringXml);

            if (ds != null && ds.Tables != null &&ds.Tables.Count > 0)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    string strColName, strCntlName;
                    for (int j = 0; j < ds.Tables[0].Columns.Count; j++)
                    {
                        strColName = ds.Tables[0].Columns[j].ColumnName.ToUpper();
                        strCntlName = DORLETIX.Utils.CnvToStr(_AllCntrlCllctn[strColName]);
                        if (strCntlName.Trim() != String.Empty && !strCntlName.StartsWith("lbl"))
                        {
                            Control currObj = this.Controls.Find(strCntlName, true)[0];
                            ((DORLETIX.IPLComProp)currObj).ControlValue = DORLETIX.Utils.CnvToStr(ds.Tables[0].Rows[0].ItemArray[j]);
                        }
                    }
                    // Takes the text after the first underscore. For "p_CustomerId" the index is 2
                    // and the result is "CustomerId". With no underscore IndexOf gives -1, the
                    // index becomes 0, and the whole string is used.
                    int findIDIndex = FindIDParameter.IndexOf("_") + 1;
                    string strFindId = FindIDParameter.Substring(findIDIndex, FindIDParameter.Length - findIDIndex);
                    Application.DoEvents();
                    // When the column is missing, FindID keeps its previous value and a message
                    // names the column.
                    if (ds.Tables[0].Columns.Contains(strFindId))
                        FindID = DORLETIX.Utils.CnvToStr(ds.Tables[0].Rows[0][strFindId]);
                    else
                        MessageBox.Show(strFindId + " FindId Not Found");

                }
            }
        }

        /// <summary>
        /// Scans one control collection and recurses into containers, using each container's tab
        /// index as the key prefix for its children. Each field is added to the scratch table when
        /// SavingRequired is set, to the clear list when ClearingRequired is set, gets its tooltip,
        /// and is mapped from column name to control name. An exception on any control is
        /// swallowed, and the scan moves on to the next control.
        /// </summary>
        private void GetCntrls(Control.ControlCollection Controls)
        {
            string strCntrlNameSpace;
            string strFullName;
            foreach (Control oControl in Controls)
            {
                Type ctrlType = oControl.GetType();
                if (ctrlType != null)
                {
                    strCntrlNameSpace = DORLETIX.Utils.CnvToStr(oControl.GetType().Namespace);
                    strFullName = oControl.GetType().FullName.ToUpper();
                    // Only the library's containers and fields, and tab controls and pages, are
                    // examined. Namespaces ending in CYTEZO, and tab types, are scanned as
                    // containers. Namespaces ending in GARVAVAN must implement IPLComProp and
                    // IPLCom.
                    if (strCntrlNameSpace.ToUpper().EndsWith("CYTEZO") || strCntrlNameSpace.ToUpper().EndsWith("GARVAVAN") ||
                        strFullName.StartsWith("SYSTEM.WINDOWS.FORMS.TAB"))
                    {
                        try
                        {
                            if (strCntrlNameSpace.ToUpper().EndsWith("CYTEZO") ||
                                 strFullName.StartsWith("SYSTEM.WINDOWS.FORMS.TAB"))
                            {
                                // _parentTabIndex is restored when the recursion returns, so
                                // later siblings keep their parent's index. Top-level controls
                                // use 0.
                                int parentTabIndex = _parentTabIndex;
                                _parentTabIndex = oControl.TabIndex;
                                GetCntrls(oControl.Controls);
                                _parentTabIndex = parentTabIndex;
                            }
                            else if (strCntrlNameSpace.ToUpper().EndsWith("GARVAVAN"))
                            {
                                DORLETIX.IPLComProp objRef = ((DORLETIX.IPLComProp)oControl);
                                if (objRef.SavingRequired)
                                {

                                    // The key is the nearest container's tab index followed by the
                                    // field's own tab index padded to three digits: parent 3 and
                                    // field 7 give "3007". Tab indexes of outer containers do not
                                    // enter the key.
                                    if (objRef.SpParameter.Trim() != "")
                                        _tempTable.Rows.Add(new object[] { oControl.Name, _parentTabIndex.ToString() + oControl.TabIndex.ToString("000") });
                                    else
                                    {
                                        // The return ends the scan of this collection only, so the
                                        // remaining siblings are not examined; outer levels carry
                                        // on after the recursive call.
                                        MessageBox.Show("Pls Enter SP-Paramater " + oControl.Name);
                                        return;
                                    }
                                }
                                if (objRef.ClearingRequired)
                                    _ClearCntrlClctn.Add(oControl.Name);
                                string temp = ((DORLETIX.IPLCom)oControl).Tooltip.Trim();
                                if (temp != "")
                                    _toolTipObj.SetToolTip(oControl, temp);
                                // The column name is SpParameter with every occurrence of its
                                // first segment plus underscore removed, so "x_Order_Date" gives
                                // "Order_Date". A parameter with no underscore is used whole. Keys
                                // are upper-cased to match setData, which upper-cases the DataSet
                                // column names.
                                if (!_AllCntrlCllctn.Contains(objRef.SpParameter) && objRef.SpParameter !="" && !oControl.Name.StartsWith("lbl"))
                                {
                                    string[] Parameter_Table = objRef.SpParameter.Split(new char[] { '_' });
                                    string columnName="";
                                    if(Parameter_Table.Length >1)
                                        columnName = objRef.SpParameter.Replace(Parameter_Table[0]+"_","");
                                    else
                                        columnName=Parameter_Table[0];
                                    // The first field of a column keeps it.
                                    if (!_AllCntrlCllctn.Contains(columnName.ToUpper()))
                                        _AllCntrlCllctn.Add(columnName.ToUpper(), oControl.Name);
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            } //End of For Loop

        }

        /// <summary>
        /// Sorts the scratch rows by the numeric TabIndex key through DefaultView and appends the
        /// control names in that order. With no rows, the save list is replaced by a new empty one.
        /// </summary>
        private void CreateSaveCollection()
        {
            if (_tempTable.Rows.Count > 0)
            {
                _tempTable.DefaultView.Sort = "TabIndex asc";
                _tempTable = _tempTable.DefaultView.ToTable();
                for (int i = 0; i < _tempTable.Rows.Count; i++)
                    _SaveCntrlCllctn.Add(_tempTable.Rows[i]["ControlName"]);
            }
            else
                _SaveCntrlCllctn = new ArrayList();
        }

        #endregion

        #region Functions

        /// <summary>
        /// Returns an XML document containing only an empty root element,
        /// "&lt;root&gt;&lt;/root&gt;".
        /// </summary>
        public string getBlankXml()
        {
            string Xml = string.Empty;
            Xml += "<root>";
            Xml += "</root>";
            return Xml;

        }
        private void buttonPL1_Click(object sender, EventArgs e)
        {

        }

        #endregion

        /// <summary>
        /// Follows the designer pattern: the component container is disposed only on an explicit
        /// dispose, never from the finalizer path.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets only size, name, title and font-based scaling; no controls are added here.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(855, 395);
            this.Name = "MasterForm";
            this.Text = "MasterForm";
            this.ResumeLayout(false);
        }
    }
}
