using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RALDEVEL.Tests
{
    /// <summary>
    /// Drives the library as a user would: answers MessageBoxPL dialogs by pressing their buttons,
    /// types into focused boxes, and clicks buttons after focusing them.
    /// </summary>
    static class User
    {
        /// <summary>
        /// Runs the action and presses, in order, the dialog buttons with these captions as each
        /// dialog shows. Returns the captions of the dialogs that were answered.
        /// </summary>
        public static List<string> Answering(Action action, params string[] buttons)
        {
            var answered = new List<string>();
            var pending = new Queue<string>(buttons);
            using (var timer = new Timer { Interval = 30 })
            {
                timer.Tick += delegate
                {
                    if (pending.Count == 0)
                        return;
                    foreach (Form form in Application.OpenForms)
                    {
                        if (!form.Modal || !form.Visible)
                            continue;
                        Button button = FindButton(form, pending.Peek());
                        if (button != null)
                        {
                            answered.Add(form.Text);
                            pending.Dequeue();
                            button.PerformClick();
                            return;
                        }
                    }
                };
                timer.Start();
                action();
            }
            Assert.Empty(pending);
            return answered;
        }

        /// <summary>
        /// Runs the action and presses each dialog's active button, as Enter would. Returns the
        /// captions of the dialogs that showed.
        /// </summary>
        public static List<string> Dismissing(Action action)
        {
            var shown = new List<string>();
            using (var timer = new Timer { Interval = 30 })
            {
                timer.Tick += delegate
                {
                    foreach (Form form in Application.OpenForms)
                        if (form.Modal && form.Visible && form.ActiveControl is Button)
                        {
                            shown.Add(form.Text);
                            ((Button)form.ActiveControl).PerformClick();
                            return;
                        }
                };
                timer.Start();
                action();
            }
            return shown;
        }

        static Button FindButton(Control parent, string caption)
        {
            foreach (Control c in parent.Controls)
            {
                if (c is Button && c.Text == caption && c.Visible)
                    return (Button)c;
                Button inner = FindButton(c, caption);
                if (inner != null)
                    return inner;
            }
            return null;
        }

        public static void Type(TextBoxBase box, string text)
        {
            box.Focus();
            box.SelectionStart = box.TextLength;
            box.SelectedText = text;
            Application.DoEvents();
        }

        public static void Click(Button button)
        {
            button.Focus();
            Application.DoEvents();
            button.PerformClick();
            Application.DoEvents();
        }

        public static void Focus(Control control)
        {
            control.Focus();
            Application.DoEvents();
        }

        /// <summary>Raises a protected On* handler, as the window's message would.</summary>
        public static void Raise(Control control, string handler, EventArgs e)
        {
            MethodInfo method = null;
            for (Type t = control.GetType(); method == null && t != null; t = t.BaseType)
                method = t.GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly, null, new[] { e.GetType() }, null);
            method.Invoke(control, new object[] { e });
            Application.DoEvents();
        }

        public static Form Show(Form form)
        {
            form.Show();
            Application.DoEvents();
            return form;
        }
    }
}
