/*
 * Shows a modal message dialog built in code and reports which button the user pressed. Every Show
 * overload funnels into the five-argument one. That one creates a MasterForm holding a rounded
 * group box with an icon, a self-painted text panel and one to three buttons, then blocks in
 * ShowDialog. The message travels through the static _message field, which the panel's Paint
 * handler reads each time it redraws. The three click handlers write an uppercase word into the
 * form's Tag and close the form; after ShowDialog returns, Show turns that word into a
 * PLDialogResults value.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using PLEnums;
using NorvaVik;

namespace DORLETIX
{
    /// <summary>
    /// Holds the static Show methods. The dialog window itself is a MasterForm created on each
    /// call, not an instance of this Form subclass.
    /// </summary>
    public class MessageBoxPL : Form
    {
        #region " Enums "

        /// <summary>
        /// The numbering differs from WinForms MessageBoxButtons, where OK is 0, so convert between
        /// the two by name, not by casting.
        /// </summary>
        public enum PLMessageBoxButtons
        {
            AbortRetryIgnore = 0,
            OK = 1,
            OKCancel = 2,
            RetryCancel = 3,
            YesNo = 4,
            YesNoCancel = 5,
        }

        /// <summary>
        /// The values don't match WinForms MessageBoxIcon, and several names share one image in
        /// Show: Asterisk, Error, Hand and Stop all display PLRes.Error.
        /// </summary>
        public enum PLMessageBoxIcon
        {
            Asterisk = 0,
            Error = 1,
            Exclamation = 2,
            Hand = 3,
            Information = 4,
            None = 5,
            Question = 6,
            Stop = 7,
            Warning = 8,
        }

        /// <summary>
        /// Not numerically aligned with DialogResult, where None is 0 and Yes is 6, so map by name.
        /// Show returns No when the dialog closes with no Tag set.
        /// </summary>
        public enum PLDialogResults
        {
            Yes = 0,
            Abort = 1,
            Cancel = 2,
            Ignore = 3,
            No = 4,
            None = 5,
            OK = 6,
            Retry = 7,
        }

        #endregion

        /// <summary>
        /// Shared across calls. Show stores each message here and pnlMessage_Paint draws whatever
        /// it holds at paint time, so a panel repaints with the text of the most recent Show call.
        /// </summary>
        private static string _message = string.Empty;


        #region " Functions "

        /// <summary>
        /// The result is discarded. The caption defaults to "Alert", with a single OK button and no
        /// icon.
        /// </summary>
        public static void Show(string Message)
        {
            Show(Message, "Alert", PLMessageBoxButtons.OK, PLMessageBoxIcon.None);
        }

        public static void Show(string Message, string Caption)
        {
            Show(Message, Caption, PLMessageBoxButtons.OK, PLMessageBoxIcon.None);
        }

        /// <summary>
        /// The first button becomes the default (value 1).
        /// </summary>
        public static PLDialogResults Show(string Message, string Caption, PLMessageBoxButtons Buttons, PLMessageBoxIcon MsgBoxIcon)
        {
            return Show(Message, Caption, Buttons, MsgBoxIcon, 1);
        }

        /// <summary>
        /// MessageBoxDefaultButton counts the buttons from 1, left to right. A value outside the
        /// range of the chosen layout falls back to the first button; for example, 3 with YesNo
        /// picks Yes.
        /// </summary>
        public static PLDialogResults Show(string Message, string Caption, PLMessageBoxButtons Buttons, PLMessageBoxIcon MsgBoxIcon, int MessageBoxDefaultButton)
        {
            // Stays 1 for OK and for any undefined Buttons value. The switch raises it to 2 or 3,
            // and the layout code further down uses it to decide which buttons are placed.
            int btncount = 1;
            ButtonPL btnOK = new ButtonPL();
            ButtonPL btnNo = new ButtonPL();
            // All three buttons are created on every call. btnNo and btnCancel join the form only
            // when btncount calls for them.
            ButtonPL btnCancel = new ButtonPL();
            PictureBox picIcon = new PictureBox();

            MasterForm frmMsgBox = new MasterForm();
            frmMsgBox.ShowInTaskbar = false;

            CyteZo.GroupBoxPL grpMessageBox = new CyteZo.GroupBoxPL();
            // A Panel with a custom Paint handler, not a Label. The text is drawn by
            // pnlMessage_Paint rather than through a Text property.
            Panel pnlMessage = new Panel();
            pnlMessage.BorderStyle = BorderStyle.None;
            pnlMessage.Paint += new PaintEventHandler(pnlMessage_Paint);

            btnOK.ButtonType = ButtonTypes.Normal;
            btnNo.ButtonType = ButtonTypes.Normal;
            btnCancel.ButtonType = ButtonTypes.Normal;

            // Labels double as result keys. The click handlers decide the result from a button's
            // text, not from which handler fired. Editing a label here without matching the
            // handler strings leaves Tag unset, and Show then returns No.
            switch (Buttons)
            {
                case PLMessageBoxButtons.AbortRetryIgnore:
                    btncount = 3;
                    // In this layout the first button reports Abort and the middle one Retry;
                    // btn_yes_Click and btn_no_Click each check for these texts.
                    btnOK.Text = "&Abort";
                    btnNo.Text = "&Retry";
                    btnCancel.Text = "&Ignore";
                    btnOK.Click += new EventHandler(btn_yes_Click);
                    btnNo.Click += new EventHandler(btn_no_Click);
                    btnCancel.Click += new EventHandler(btn_cancel_Click);
                    
                    if (MessageBoxDefaultButton == 1)
                        btnOK.Focus();
                    else if (MessageBoxDefaultButton == 2)
                        btnNo.Focus();
                    else if (MessageBoxDefaultButton == 3)
                        btnCancel.Focus();
                    else
                        btnOK.Focus();

                    break;
                case PLMessageBoxButtons.YesNoCancel:
                    btncount = 3;
                    btnOK.Text = "&Yes";
                    btnNo.Text = "&No";
                    btnCancel.Text = "&Cancel";
                    frmMsgBox.Size = new Size(300, 120);
                    btnOK.Click += new EventHandler(btn_yes_Click);
                    btnNo.Click += new EventHandler(btn_no_Click);
                    btnCancel.Click += new EventHandler(btn_cancel_Click);
                    if (MessageBoxDefaultButton == 1)
                        btnOK.Focus();
                    else if (MessageBoxDefaultButton == 2)
                        btnNo.Focus();
                    else if (MessageBoxDefaultButton == 3)
                        btnCancel.Focus();
                    else
                        btnOK.Focus();

                    break;
                case PLMessageBoxButtons.OKCancel:
                    btncount = 2;
                    // The mixed-case "&Ok" still matches, because the handler upper-cases the text
                    // before comparing.
                    btnOK.Text = "&Ok";
                    btnNo.Text = "&Cancel";
                    btnOK.Click += new EventHandler(btn_yes_Click);
                    btnNo.Click += new EventHandler(btn_no_Click);
                    if (MessageBoxDefaultButton == 1)
                        btnOK.Focus();
                    else if (MessageBoxDefaultButton == 2)
                        btnNo.Focus();
                    else
                        btnOK.Focus();

                    break;
                case PLMessageBoxButtons.RetryCancel:
                    btncount = 2;
                    btnOK.Text = "&Retry";
                    btnNo.Text = "&Cancel";
                    btnOK.Click += new EventHandler(btn_yes_Click);
                    btnNo.Click += new EventHandler(btn_no_Click);
                    if (MessageBoxDefaultButton == 1)
                        btnOK.Focus();
                    else if (MessageBoxDefaultButton == 2)
                        btnNo.Focus();
                    else
                        btnOK.Focus();

                    break;
                case PLMessageBoxButtons.YesNo:
                    btncount = 2;
                    btnOK.Text = "&Yes";
                    btnNo.Text = "&No";
                    btnOK.Click += new EventHandler(btn_yes_Click);
                    btnNo.Click += new EventHandler(btn_no_Click);

                    if (MessageBoxDefaultButton == 1)
                        btnOK.Focus();
                    else if (MessageBoxDefaultButton == 2)
                        btnNo.Focus();
                    else
                        btnOK.Focus();

                    break;
                case PLMessageBoxButtons.OK:
                    btnOK.Text = "&OK";
                    btnOK.Click += new EventHandler(btn_yes_Click);
                    btnOK.Focus();
                    break;
                // Any value outside the enum, such as (PLMessageBoxButtons)9, gets the single OK
                // button.
                default:
                    btnOK.Text = "&OK";
                    btnOK.Click += new EventHandler(btn_yes_Click);
                    btnOK.Focus();
                    break;
            }

            // Repeats the default-button choice by layout. Two-button sets accept 1 or 2,
            // three-button sets accept 1 to 3, and anything else selects the first button.
            if (Buttons != PLMessageBoxButtons.AbortRetryIgnore && Buttons != PLMessageBoxButtons.YesNoCancel)
            {
                if (Buttons == PLMessageBoxButtons.OKCancel || Buttons == PLMessageBoxButtons.RetryCancel || Buttons == PLMessageBoxButtons.YesNo)
                {
                    if (MessageBoxDefaultButton == 1)
                        btnOK.Focus();
                    else if (MessageBoxDefaultButton == 2)
                        btnNo.Focus();
                    else
                        btnOK.Focus();
                }
                else
                    btnOK.Focus();
            }
            else
            {
                if (MessageBoxDefaultButton == 1)
                    btnOK.Focus();
                else if (MessageBoxDefaultButton == 2)
                    btnNo.Focus();
                else if (MessageBoxDefaultButton == 3)
                    btnCancel.Focus();
                else
                    btnOK.Focus();
            }

            // There is no default branch, so an undefined icon value leaves picIcon visible but
            // without an image.
            switch (MsgBoxIcon)
            {
                case PLMessageBoxIcon.Asterisk :
                    picIcon.Image = PLRes.Error;
                    break;

                case PLMessageBoxIcon.Error :
                    picIcon.Image = PLRes.Error;
                    break;

                case PLMessageBoxIcon.Exclamation :
                    picIcon.Image = PLRes.Warning;
                    break;

                case PLMessageBoxIcon.Hand :
                    picIcon.Image = PLRes.Error;
                    break;

                case PLMessageBoxIcon.Information :
                    picIcon.Image = PLRes.Question;
                    break;

                // The picture box is hidden rather than removed, so it keeps its 65 x 65 slot and
                // the text panel still starts at x 75.
                case PLMessageBoxIcon.None :
                    picIcon.Visible = false;
                    break;

                case PLMessageBoxIcon.Question :
                    picIcon.Image = PLRes.Question;
                    break;

                case PLMessageBoxIcon.Stop :
                    picIcon.Image = PLRes.Error;
                    break;

                case PLMessageBoxIcon.Warning :
                    picIcon.Image = PLRes.Warning;
                    break;
            }

            frmMsgBox.BackColor = Color.White;
            frmMsgBox.MaximizeBox = false;
            frmMsgBox.MinimizeBox = false;
            frmMsgBox.Text = Caption;
            frmMsgBox.Size = new Size(440, 190);
            frmMsgBox.FormBorderStyle = FormBorderStyle.FixedSingle;
            // ShowDialog() is called without an owner, so WinForms takes the currently active
            // window as the owner that CenterParent centres on.
            frmMsgBox.StartPosition = FormStartPosition.CenterParent;

            grpMessageBox.BackgroundColor = Utils.GroupBoxBackColor;
            grpMessageBox.BackgroundGradient = Utils.GroupBoxGradientColor;
            grpMessageBox.Caption = "";
            grpMessageBox.Font = Utils.MessageBoxFont;
            // A negative y puts the top of the group box 8 pixels above the client area; with a
            // height of 168, its bottom sits at 160.
            grpMessageBox.Location = new Point(2, -8);
            grpMessageBox.Size = new Size(430, 168);
            grpMessageBox.CornersRadius = 5;

            pnlMessage.BackColor = Color.Transparent;
            picIcon.Size = new Size(65, 65);
            picIcon.Location = new Point(6, 40);
            picIcon.SizeMode = PictureBoxSizeMode.CenterImage;
            pnlMessage.Font = Utils.MessageBoxFont;
            pnlMessage.ForeColor = Utils.MessageBoxForeColor;
            pnlMessage.Location = new Point(75, 13);
            pnlMessage.Size = new Size(350, 115);

            // Must be set before ShowDialog, because the panel's first paint happens while the
            // dialog is showing.
            _message = Message;


            btnOK.Font = Utils.MessageBoxButtonFont;
            btnNo.Font = Utils.MessageBoxButtonFont;
            btnCancel.Font = Utils.MessageBoxButtonFont;

            btnOK.Size = new Size(75, 23);
            btnNo.Size = new Size(75, 23);
            btnCancel.Size = new Size(75, 23);

            grpMessageBox.Controls.Add(picIcon);
            grpMessageBox.Controls.Add(pnlMessage);
            // Buttons are right-aligned on a 77-pixel pitch (75 wide plus a 2-pixel gap). The last
            // button always starts at x 339 and ends at 414, inside the 430-wide group box. Each
            // extra button shifts the row left by 77, so with three buttons the first starts at
            // 185.
            if (btncount == 3)
            {
                btnOK.Location = new Point(185, 133);
                btnNo.Location = new Point(262, 133);
                btnCancel.Location = new Point(339, 133);
                grpMessageBox.Controls.Add(btnOK);
                grpMessageBox.Controls.Add(btnNo);
                grpMessageBox.Controls.Add(btnCancel);
            }
            else if (btncount == 2)
            {
                btnOK.Location = new Point(262, 133);
                btnNo.Location = new Point(339, 133);
                grpMessageBox.Controls.Add(btnOK);
                grpMessageBox.Controls.Add(btnNo);
            }
            else
            {
                btnOK.Location = new Point(339, 133);
                grpMessageBox.Controls.Add(btnOK);
            }

            // The active control chosen next follows the same rules. For example, default 3 with
            // btncount 2 matches neither test and gives btnOK, and default 2 with a single OK
            // button also gives btnOK.
            frmMsgBox.Controls.Add(grpMessageBox);
            // Focus set above, before the buttons were on the form, has no effect: the default
            // button, by the same rules, is made the form's active control now.
            frmMsgBox.ActiveControl = (MessageBoxDefaultButton == 3 && btncount == 3) ? btnCancel : (MessageBoxDefaultButton == 2 && btncount > 1) ? btnNo : btnOK;

            // Blocks until a click handler closes the form or the user closes it from the title
            // bar; closing from the title bar leaves Tag null.
            frmMsgBox.ShowDialog();
            // A form shown with ShowDialog is not disposed by closing it. Tag stays readable.
            frmMsgBox.Dispose();

            // Tag is null when no button text matched or the window was closed without a button,
            // and that case is reported as No. Any Tag string not listed below falls through to
            // the final return and yields OK.
            if (frmMsgBox.Tag != null)
            {
                if (frmMsgBox.Tag.ToString() == "OK")
                    return PLDialogResults.OK;
                else if (frmMsgBox.Tag.ToString() == "NO")
                    return PLDialogResults.No;
                else if (frmMsgBox.Tag.ToString() == "YES")
                    return PLDialogResults.Yes;
                else if (frmMsgBox.Tag.ToString() == "RETRY")
                    return PLDialogResults.Retry;
                else if (frmMsgBox.Tag.ToString() == "ABORT")
                    return PLDialogResults.Abort;
                else if (frmMsgBox.Tag.ToString() == "IGNORE")
                    return PLDialogResults.Ignore;
                else if (frmMsgBox.Tag.ToString() == "CANCEL")
                    return PLDialogResults.Cancel;
            }
            else
                return PLDialogResults.No;

            return PLDialogResults.OK;
        }

        #endregion

        #region " Events "

        /// <summary>
        /// Runs on every repaint of the panel and reads the shared _message, so the text is not
        /// stored on the panel itself.
        /// </summary>
        private static void pnlMessage_Paint(object sender, PaintEventArgs e)
        {
            // The size matches pnlMessage (350 x 115), so text wraps at the panel width and is
            // centred vertically inside it. If the panel is resized, this rectangle has to change
            // with it.
            Rectangle rect = new Rectangle(new Point(0, 0), new Size(350, 115));
            StringFormat sf = new StringFormat();
            // Text is left-aligned and centred vertically. DrawString wraps at word breaks within
            // rect and clips any text that needs more than 115 pixels of height.
            sf.Alignment = StringAlignment.Near;
            sf.LineAlignment = StringAlignment.Center;
            using (SolidBrush brush = new SolidBrush(Color.Black))
                e.Graphics.DrawString(_message, Utils.MessageBoxFont, brush, rect, sf);
            sf.Dispose();
        }

        /// <summary>
        /// Attached to the first button of every layout. The cast requires a Button sender, and
        /// FindForm walks up through the group box to the dialog form. Upper-casing makes "&amp;Ok"
        /// match "&amp;OK".
        /// </summary>
        private static void btn_yes_Click(object sender, EventArgs e)
        {
            Button btn = (Button)sender;
            if (btn.Text.ToUpper() == "&OK")
                btn.FindForm().Tag = "OK";
            else if (btn.Text.ToUpper() == "&YES")
                btn.FindForm().Tag = "YES";
            else if (btn.Text.ToUpper() == "&RETRY")
                btn.FindForm().Tag = "RETRY";
            else if (btn.Text.ToUpper() == "&ABORT")
                btn.FindForm().Tag = "ABORT";

            // Closing the modal form ends ShowDialog in Show, which then reads Tag.
            btn.FindForm().Close();
        }

        /// <summary>
        /// Attached to the second button. It sees "&amp;Retry" in AbortRetryIgnore, "&amp;No" in
        /// YesNo and YesNoCancel, and "&amp;Cancel" in OKCancel and RetryCancel.
        /// </summary>
        private static void btn_no_Click(object sender, EventArgs e)
        {
            Button btn = (Button)sender;

            if (btn.Text.ToUpper() == "&RETRY")
                btn.FindForm().Tag = "RETRY";
            else if (btn.Text.ToUpper() == "&NO")
                btn.FindForm().Tag = "NO";
            else if (btn.Text.ToUpper() == "&CANCEL")
                btn.FindForm().Tag = "CANCEL";

            btn.FindForm().Close();
        }

        /// <summary>
        /// Wired only in the three-button layouts, where its text is "&amp;Ignore" or
        /// "&amp;Cancel".
        /// </summary>
        private static void btn_cancel_Click(object sender, EventArgs e)
        {
            Button btn = (Button)sender;

            if (btn.Text.ToUpper() == "&IGNORE")
                btn.FindForm().Tag = "IGNORE";
            else if (btn.Text.ToUpper() == "&CANCEL")
                btn.FindForm().Tag = "CANCEL";

            btn.FindForm().Close();
        }
        #endregion

        #region " Designer "
        /// <summary>
        /// Designer setup for an instance of this class, with a 434 x 162 client area. Show builds
        /// its dialogs from MasterForm and sets their size itself.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // MessageBox
            // 
            this.ClientSize = new System.Drawing.Size(434, 162);
            this.Name = "MessageBox";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
