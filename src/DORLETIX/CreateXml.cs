using System;
using System.Text;

namespace DORLETIX
{
    /// <summary>
    /// Builds one element with a child element per AddNode call: new CreateXml("LR") with
    /// AddNode("Code", "A1") gives "&lt;LR&gt;&lt;Code&gt;A1&lt;/Code&gt;&lt;/LR&gt;". Values are
    /// escaped.
    /// </summary>
    public class CreateXml
    {
        private string _rootName = "";
        private StringBuilder _nodes = new StringBuilder();

        public CreateXml(string RootName)
        {
            _rootName = RootName;
        }

        public void AddNode(string NodeName, string NodeValue)
        {
            _nodes.Append("<" + NodeName + ">" + System.Security.SecurityElement.Escape(NodeValue ?? "") + "</" + NodeName + ">");
        }

        public string GetXml()
        {
            return "<" + _rootName + ">" + _nodes.ToString() + "</" + _rootName + ">";
        }

        /// <summary>
        /// Never null. The text is left unescaped, because the form's sequences escape it once
        /// when they write ProcessXml.
        /// </summary>
        public static string FormatString(string Text)
        {
            if (Text == null)
                return "";
            return Text;
        }
    }
}
