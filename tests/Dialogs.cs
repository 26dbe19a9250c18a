using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The tests drive one WinForms program and its shared session state: run them one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GameClient2.Tests
{
    /// <summary>
    /// Answers the modal dialogs that the program opens, as a user would, so that the form's
    /// handlers can be driven from a test.
    /// </summary>
    internal static class Dialogs
    {
        /// <summary>
        /// Runs action on this thread and answers each modal dialog it opens with the next
        /// answer: a string is typed into a file dialog or input box and accepted, a DialogResult
        /// closes the dialog with it. Once the answers run out a dialog is cancelled. Returns the
        /// text of every message box and the title of every other dialog, in order.
        /// </summary>
        public static List<string> Answer(Action action, params object[] answers)
        {
            var seen = new List<string>();
            var queue = new Queue<object>(answers);
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!form.Modal || form.Tag == (object)"answered") continue;
                    form.Tag = "answered";
                    FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    seen.Add(text != null ? (string)text.GetValue(form) : form.Text);
                    object answer = queue.Count > 0 ? queue.Dequeue() : DialogResult.Cancel;
                    if (answer is string)
                    {
                        Type(form, (string)answer);
                    }
                    else
                    {
                        form.DialogResult = (DialogResult)answer;
                    }
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            return seen;
        }

        private static void Type(Form form, string text)
        {
            FieldInfo owner = form.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic);
            FileDialog dialog = owner == null ? null : owner.GetValue(form) as FileDialog;
            if (dialog != null)
            {
                dialog.FileName = text;
                form.DialogResult = DialogResult.OK;
                return;
            }
            All(form).OfType<TextBox>().First().Text = text;
            form.DialogResult = DialogResult.OK;
        }

        private static IEnumerable<Control> All(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control k in All(c)) yield return k;
            }
        }

        /// <summary>Pumps the message loop until done holds, for at most the given seconds.</summary>
        public static bool Wait(Func<bool> done, int seconds = 10)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done())
            {
                if (DateTime.Now > end) return false;
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }
    }

    /// <summary>Opens the main window and reaches its private members, as the designer does.</summary>
    internal static class FormDriver
    {
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;

        /// <summary>A shown main window: its constructor and Load have run.</summary>
        public static MainForm Open()
        {
            var form = new MainForm();
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>Calls the named method of target (a handler, say) with args.</summary>
        public static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, Members).Invoke(target, args);
        }

        public static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, Members).GetValue(target);
        }

        public static void Set(object target, string field, object value)
        {
            target.GetType().GetField(field, Members).SetValue(target, value);
        }
    }
}
