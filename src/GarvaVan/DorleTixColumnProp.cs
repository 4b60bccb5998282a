/*
 * Holds the display and data settings for one grid column: caption, text alignment, width, whether
 * it is required for save, whether it can be resized, the bound field name, the data type and a
 * format string. Every property is a plain get/set over a private field with a default and no
 * checks. The attributes list each property in the designer's property grid.
 * DorleTixColumnCollections holds these objects, and its indexer setter accepts only this exact
 * type.
 */
using System;
using System.ComponentModel;


namespace GarvaVan
{
    public class DorleTixColumnProp
    {
        /// <summary>
        /// Starts as "" rather than null, so reading the caption before it is set gives an empty
        /// string. A null assigned later is still stored as null.
        /// </summary>
        private string _columnCaption = "";
		public DorleTixColumnProp()
		{
		}

        private System.Windows.Forms.HorizontalAlignment _TextAlignment = System.Windows.Forms.HorizontalAlignment.Left;
        /// <summary>
        /// Browsable with a category, so it shows up in the designer's property grid under the
        /// "DORLETIXAdds" heading.
        /// </summary>
        [Browsable(true), Category("DORLETIXAdds")]
        public System.Windows.Forms.HorizontalAlignment TextAlignment
        {
            get { return _TextAlignment; }
            set { _TextAlignment = value; }   
        } 

        [Browsable(true), Category("DORLETIXAdds")]
        public string ColumnCaption
        {
            set { _columnCaption = value;}
            get { return _columnCaption;}
        }

        /// <summary>
        /// Defaults to 60. The setter has no range check, so zero or negative widths are stored as
        /// given.
        /// </summary>
        private int _width = 60;
        [Browsable(true), Category("DORLETIXAdds")]
        public int Width
        {
            get {return _width;}
            set	{_width = value;}
        }

        /// <summary>
        /// A new column counts as required for save unless this is set to false.
        /// </summary>
        private bool _ReqdForSave=true;
        [Browsable(true), Category("DORLETIXAdds")]
        public bool ReqdForSave
        {
            set {_ReqdForSave = value;}
            get {return _ReqdForSave;}
        }

        private bool _resizable=true;
        [Browsable(true), Category("DORLETIXAdds")]
        public bool Resizable
        {
            set { _resizable = value; }
            get { return _resizable; }
        }

        /// <summary>
        /// Starts empty. The matching setting on DorleTixListViewColHdr is named DataColumnName.
        /// </summary>
        private string _dataPropertyName = "";
        [Browsable(true), Category("DORLETIXAdds")]
        public string DataPropertyName
        {
            get { return _dataPropertyName; }
            set { _dataPropertyName = value; }
        }

        /// <summary>
        /// New columns are treated as String until this is set.
        /// </summary>
        private PLEnums.ListViewDataTypes _dataType = PLEnums.ListViewDataTypes.String;
        [Browsable(true), Category("DORLETIXAdds")]
        public PLEnums.ListViewDataTypes DataType
        {
            get { return _dataType; }
            set { _dataType = value; }
        }

        private string _formatString="";
        [Browsable(true), Category("DORLETIXAdds")]
        public string FormatString
        {
            get{return _formatString;}
            set{_formatString = value;}
        }
                
     }
}
