using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace DORLETIX
{
    /// <summary>
    /// Conversions, XML and table helpers, and the shared look of the controls. Numbers always use
    /// '.' as the decimal point, whatever the culture, because the key filters allow only '.'.
    /// </summary>
    public static class Utils
    {
        #region Conversions

        /// <summary>
        /// Null and DBNull give "", so the result is never null.
        /// </summary>
        public static string CnvToStr(object Value)
        {
            if (Value == null || Value == DBNull.Value)
                return "";
            return Value.ToString();
        }

        /// <summary>
        /// Formats a number: 3.1 with "F2" gives "3.10".
        /// </summary>
        public static string CnvToStr(object Value, string Format)
        {
            if (Value == null || Value == DBNull.Value)
                return "";
            if (Value is IFormattable)
                return ((IFormattable)Value).ToString(Format, CultureInfo.InvariantCulture);
            return CnvToDouble(Value).ToString(Format, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Null, "", DBNull and text that is not a number give 0. Group separators are allowed, so
        /// the "N2" text of the total labels reads back.
        /// </summary>
        public static double CnvToDouble(object Value)
        {
            double result;
            if (double.TryParse(Convert.ToString(Value, CultureInfo.InvariantCulture).Trim(), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out result))
                return result;
            return 0;
        }

        public static int CnvToInt(object Value)
        {
            return (int)CnvToDouble(Value);
        }

        /// <summary>
        /// Takes a DateTime, "dd-MMM-yyyy" and the date strings that XML carries. "" or text that
        /// is not a date gives today. The time of day is dropped, so dates compare with ==.
        /// </summary>
        public static DateTime CnvToDate(object Value)
        {
            if (Value is DateTime)
                return ((DateTime)Value).Date;
            string text = CnvToStr(Value).Trim();
            DateTime date;
            if (DateTime.TryParseExact(text, "dd-MMM-yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                return date;
            // An offset written in the XML is kept as written rather than moved to local time.
            DateTimeOffset dateOffset;
            if (DateTimeOffset.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out dateOffset))
                return dateOffset.DateTime.Date;
            return DateTime.Today;
        }

        /// <summary>
        /// First letter upper case, the rest lower case: "hELLO wORLD" gives "Hello world".
        /// </summary>
        public static string CnvToSentenceCase(string Text)
        {
            if (string.IsNullOrEmpty(Text))
                return "";
            return Text.Substring(0, 1).ToUpper() + Text.Substring(1).ToLower();
        }

        public static bool IsDouble(string Text)
        {
            double result;
            return double.TryParse(Text, NumberStyles.Float, CultureInfo.InvariantCulture, out result);
        }

        #endregion

        #region XML And Tables

        /// <summary>
        /// Never null: "" or XML that cannot be read gives an empty DataSet.
        /// </summary>
        public static DataSet CnvXMLToDataSet(string StringXml)
        {
            DataSet ds = new DataSet();
            try
            {
                ds.ReadXml(new StringReader(StringXml));
            }
            catch
            {
                ds = new DataSet();
            }
            return ds;
        }

        /// <summary>
        /// Gives null when the DataSet has no table at that index.
        /// </summary>
        public static DataTable GetDataTable(DataSet DataSetObject, int TableIndex)
        {
            if (DataSetObject != null && TableIndex >= 0 && TableIndex < DataSetObject.Tables.Count)
                return DataSetObject.Tables[TableIndex];
            return null;
        }

        /// <summary>
        /// The first table of the XML, or an empty table when it holds none ("" or "&lt;LD&gt;&lt;/LD&gt;").
        /// </summary>
        public static DataTable CnvXmlToDataTable(string StringXml)
        {
            DataTable dt = GetDataTable(CnvXMLToDataSet(StringXml), 0);
            if (dt == null)
                return new DataTable();
            return dt;
        }

        /// <summary>
        /// Without the schema the columns read back as strings. A table with no name is written as
        /// a copy named "Table", since a table cannot be written without one.
        /// </summary>
        public static string CnvDataTableToXml(DataTable Table, bool SchemaRequired)
        {
            DataTable dt = Table;
            if (dt.TableName == "")
            {
                dt = Table.Copy();
                dt.TableName = "Table";
            }
            StringWriter sw = new StringWriter();
            dt.WriteXml(sw, SchemaRequired ? XmlWriteMode.WriteSchema : XmlWriteMode.IgnoreSchema);
            return sw.ToString();
        }

        #endregion

        #region Look And Place

        public static Font CommonFont
        {
            get { return new Font("Arial", 8.25f, FontStyle.Regular); }
        }

        public static Font ButtonFont
        {
            get { return new Font("Arial", 8.25f, FontStyle.Regular); }
        }

        public static Font MessageBoxFont
        {
            get { return new Font("Arial", 9f, FontStyle.Regular); }
        }

        public static Font MessageBoxButtonFont
        {
            get { return new Font("Arial", 8.25f, FontStyle.Regular); }
        }

        public static Color CommonForeColor
        {
            get { return Color.Black; }
        }

        public static Color ButtonForeColor
        {
            get { return Color.Black; }
        }

        public static Color ButtonBackColor
        {
            get { return Color.FromArgb(226, 239, 255); }
        }

        public static Color ButtonGradientColor
        {
            get { return Color.FromArgb(118, 217, 255); }
        }

        public static Color ButtonClickGradientColor
        {
            get { return Color.FromArgb(222, 236, 255); }
        }

        public static Color ButtonMouseOverBackColor
        {
            get { return Color.FromArgb(253, 241, 229); }
        }

        public static Color ButtonMouseOverGradientColor
        {
            get { return Color.FromArgb(253, 241, 229); }
        }

        public static Color ButtonFocusBackColor
        {
            get { return Color.FromArgb(253, 241, 229); }
        }

        public static Color ButtonFocusGradientColor
        {
            get { return Color.FromArgb(253, 241, 229); }
        }

        public static Color DisabledColor
        {
            get { return Color.FromArgb(118, 217, 255); }
        }

        public static Color GroupBoxBackColor
        {
            get { return Color.FromArgb(215, 232, 255); }
        }

        public static Color GroupBoxGradientColor
        {
            get { return Color.FromArgb(156, 200, 255); }
        }

        public static Color MessageBoxForeColor
        {
            get { return Color.Black; }
        }

        /// <summary>
        /// Text colour of a field whose earlier value was edited.
        /// </summary>
        public static Color TextEditColor()
        {
            return Color.Blue;
        }

        /// <summary>
        /// Text colour of list rows that cannot be edited.
        /// </summary>
        public static Color ReadOnlyColor()
        {
            return Color.Gray;
        }

        /// <summary>
        /// The control's bottom-left corner in its form's client coordinates.
        /// </summary>
        public static Point GetControlLocation(Control Cntrl)
        {
            Point bottomLeft = new Point(Cntrl.Left, Cntrl.Bottom);
            if (Cntrl.Parent == null)
                return bottomLeft;
            return Cntrl.FindForm().PointToClient(Cntrl.Parent.PointToScreen(bottomLeft));
        }

        /// <summary>
        /// The gate every form action passes first. No licence or key scheme stands behind it, so
        /// the actions always run.
        /// </summary>
        public static bool IsValid()
        {
            return true;
        }

        #endregion
    }
}
