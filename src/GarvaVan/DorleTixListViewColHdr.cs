using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace GarvaVan
{
    /// <summary>
    /// List view column header with the same extra settings as DorleTixColumnProp. The data field
    /// here is named DataColumnName rather than DataPropertyName.
    /// </summary>
    public class DorleTixListViewColHdr: ColumnHeader
    {

        
        private bool _resizable=true;
        [Browsable(true), Category("DORLETIXAdds")]
        public bool ReqdForSave
        {
            get {return _ReqdForSave;}
            set {_ReqdForSave = value;}
        }

        private bool _ReqdForSave = true;
        [Browsable(true), Category("DORLETIXAdds")]
        public bool Resizable
        {
            set { _resizable = value; }
            get { return _resizable; }
        }

        private string _dataColumnName = "";
        [Browsable(true), Category("DORLETIXAdds")]
        public string DataColumnName
        {
            get { return _dataColumnName; }
            set { _dataColumnName = value; }
        }

        private PLEnums.ListViewDataTypes _dataType = PLEnums.ListViewDataTypes.String;
        [Browsable(true), Category("DORLETIXAdds")]
        public PLEnums.ListViewDataTypes DataType
        {
            get{return _dataType;}
            set { _dataType = value;} 
        }

        private string _formatString="";
        [Browsable(true),Category("DORLETIXAdds")]
        public string FormatString
        {
            get { return _formatString; }
            set { _formatString = value; }
        }

    }

    /// <summary>
    /// Typed view over a ListView's column headers. These members hide the base ones with new, so
    /// they are used only when the call goes through this type. Each acts on the owner's own
    /// Columns, since under Mono a new ColumnHeaderCollection keeps a list of its own that the
    /// ListView never sees.
    /// </summary>
    public class DorleTixListViewColHdrCol:ListView.ColumnHeaderCollection
    {
        private ListView _owner;

        public DorleTixListViewColHdrCol(ListView owner): base(owner)

        {

            _owner = owner;

        }

        public new int Add(DorleTixListViewColHdr column)

        {

            return _owner.Columns.Add(column);

        }

        public new int Count
        {
            get { return _owner.Columns.Count; }
        }

        public new void Clear()
        {
            _owner.Columns.Clear();
        }

        /// <summary>
        /// Throws InvalidCastException if the header at this index is a plain ColumnHeader and not
        /// a DorleTixListViewColHdr.
        /// </summary>
        public new DorleTixListViewColHdr this[int index]
        {
            get
            {

                return (DorleTixListViewColHdr)_owner.Columns[index];

            }
        }
        /// <summary>
        /// The base lookup gives null when no header has this key, and casting null yields null, so
        /// callers must check the result.
        /// </summary>
        public new DorleTixListViewColHdr this[string columnName]
        {
            get
            {

                return (DorleTixListViewColHdr)_owner.Columns[columnName];

            }
        }        
    }
}
