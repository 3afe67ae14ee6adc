using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace WebExternalKI.Tests
{
    /// <summary>
    /// Answers the modal windows that open while a test drives the program on its own thread:
    /// message boxes are recorded and answered, the file and folder dialogs pick what the test
    /// gave, and other forms get the test's own steps, in order. A window left waiting for 20
    /// seconds is cancelled and recorded as unexpected, so that no test hangs.
    /// </summary>
    public sealed class Ui : IDisposable
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        readonly Timer timer = new Timer();
        readonly Queue<DialogResult> answers = new Queue<DialogResult>();
        readonly Queue<KeyValuePair<Func<Form, bool>, Action<Form>>> steps = new Queue<KeyValuePair<Func<Form, bool>, Action<Form>>>();
        public readonly List<string> Messages = new List<string>();
        public readonly List<string> Unexpected = new List<string>();
        Form waiting = null;
        readonly HashSet<Form> acting = new HashSet<Form>();
        DateTime since = DateTime.Now;

        public Ui()
        {
            timer.Interval = 50;
            timer.Tick += Tick;
            timer.Start();
        }

        /// <summary>
        /// The answer to the next message box; without one, Yes/No boxes get No and others OK.
        /// </summary>
        public Ui Answer(DialogResult result)
        {
            answers.Enqueue(result);
            return this;
        }

        /// <summary>
        /// The next window of type T gets this step; it is done when the step returns.
        /// </summary>
        public Ui Then<T>(Action<T> step) where T : Form
        {
            return Step(f => f is T, f => step((T)f));
        }

        /// <summary>
        /// The next file dialog returns these files, or is cancelled when none are given.
        /// </summary>
        public Ui File(params string[] files)
        {
            return Dialog<FileDialog>(d =>
            {
                typeof(FileDialog).GetField("fileNames", Any).SetValue(d, files);
                // Mono's dialog would otherwise turn the closing of its form into a cancel.
                typeof(FileDialog).GetField("disable_form_closed_event", Any).SetValue(d, true);
            }, files.Length > 0);
        }

        public Ui Folder(string path)
        {
            return Dialog<FolderBrowserDialog>(d => d.SelectedPath = path, true);
        }

        Ui Dialog<T>(Action<T> set, bool ok) where T : CommonDialog
        {
            return Step(f => Owner(f) is T, f =>
            {
                if (ok) set((T)Owner(f));
                f.DialogResult = ok ? DialogResult.OK : DialogResult.Cancel;
            });
        }

        static object Owner(Form f)
        {
            FieldInfo owner = f.GetType().GetField("owner", Any);
            return owner == null ? null : owner.GetValue(f);
        }

        Ui Step(Func<Form, bool> match, Action<Form> act)
        {
            steps.Enqueue(new KeyValuePair<Func<Form, bool>, Action<Form>>(match, act));
            return this;
        }

        /// <summary>
        /// Removes what earlier tests left in the program's working folders beside the host.
        /// </summary>
        public static void Reset()
        {
            foreach (string name in new[] { "as-ki-temp", "as-ki-setting", "as-ki-request", "as-ki-cert", "KPT" })
            {
                string path = System.IO.Path.Combine(Application.StartupPath, name);
                if (System.IO.Directory.Exists(path)) System.IO.Directory.Delete(path, true);
            }
        }

        /// <summary>
        /// Clicks a control or menu item of the form, found by its field name, as a user would.
        /// </summary>
        public static void Click(Form form, string name)
        {
            object item = Field(form, name);
            if (item is ToolStripItem) ((ToolStripItem)item).PerformClick();
            else ((Button)item).PerformClick();
        }

        /// <summary>
        /// A field of the object, its base classes' private fields included.
        /// </summary>
        public static object Field(object obj, string name)
        {
            for (Type type = obj.GetType(); ; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, Any);
                if (field != null) return field.GetValue(obj);
            }
        }

        void Tick(object sender, EventArgs e)
        {
            Form top = null;
            foreach (Form f in Application.OpenForms)
                if (f.Visible && f.Modal) top = f;
            if (top == null) return;
            if (top != waiting)
            {
                waiting = top;
                since = DateTime.Now;
            }
            if (top.GetType().Name == "MessageBoxForm")
            {
                string text = (string)Field(top, "msgbox_text");
                Messages.Add(text);
                MessageBoxButtons buttons = (MessageBoxButtons)Field(top, "msgbox_buttons");
                DialogResult result = answers.Count > 0 ? answers.Dequeue() : buttons == MessageBoxButtons.YesNo ? DialogResult.No : DialogResult.OK;
                top.DialogResult = result;
                return;
            }
            if (!acting.Contains(top) && steps.Count > 0 && steps.Peek().Key(top))
            {
                // The step runs after this tick, so that the windows it opens are answered too.
                Action<Form> act = steps.Dequeue().Value;
                Form form = top;
                acting.Add(form);
                form.BeginInvoke((MethodInvoker)(() =>
                {
                    try
                    {
                        act(form);
                    }
                    finally
                    {
                        acting.Remove(form);
                    }
                }));
                return;
            }
            if ((DateTime.Now - since).TotalSeconds > 20)
            {
                Unexpected.Add(top.GetType().Name + ": " + top.Text);
                top.DialogResult = DialogResult.Cancel;
            }
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
        }
    }
}
