/*
 * Extends the WinForms tab control with a gradient color setting and a way to hide and reshow
 * pages by name. Hidden pages are taken out of TabPages and kept in a hashtable keyed by that name
 * until they are shown again. Disposal also covers the pages held there.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace CyteZo
{
    public class TabControlPL : System.Windows.Forms.TabControl
    {
        [Category("DORLETIXAdds")]
        [Browsable(true)]
        [DefaultValue(typeof(Color), "156, 200, 255")]
        public virtual System.Drawing.Color GradientColor
        {
            get { return _gradientColor; }
            set
            {
                _gradientColor = value;
                this.Invalidate();
            }
        }

        private System.ComponentModel.IContainer components = null;
        private System.Drawing.Color _gradientColor = System.Drawing.Color.FromArgb(156, 200, 255);
        private System.Collections.Hashtable _hiddenPages = new System.Collections.Hashtable();

        public TabControlPL() : base()
        {
            components = new System.ComponentModel.Container();
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
        }

        /// <summary>
        /// タブページの表示・非表示を行います。
        /// </summary>
        /// <param name="Name">タブページの名前を指定します。</param>
        /// <param name="Visible">trueなら表示falseなら非表示</param>
        public void VisibleTabPage(string Name, bool Visible)
        {
            // If Visible is true and the name is not held as hidden, nothing happens.
            if (_hiddenPages.Contains(Name) & Visible == true)
            {
                // Re-added at the end of the tabs: if the first of three tabs is hidden and then
                // shown, it becomes the third.
                this.TabPages.Add((TabPage)_hiddenPages[Name]);
                _hiddenPages.Remove(Name);
            }
            else if (!Visible)
            {
                // The string indexer finds a page by its Name and yields null when none matches,
                // so an already hidden page is not added twice.
                TabPage TP = this.TabPages[Name];
                if (TP != null)
                {
                    this._hiddenPages.Add(Name, TP);
                    int Index = this.TabPages.IndexOf(TP);
                    this.TabPages.RemoveAt(Index);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
                // Hidden pages are not children any more, so the base does not dispose them.
                foreach (TabPage page in _hiddenPages.Values)
                    page.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
