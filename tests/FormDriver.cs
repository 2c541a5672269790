using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Board_with_Encoder.Tests
{
    // Drives the real Main_Form on a thread of its own. Its modal dialogs are answered in turn,
    // and its message boxes recorded and closed, from a WinForms Timer that finds them in
    // Application.OpenForms.
    sealed class FormDriver
    {
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        public Main_Form Form;
        public readonly List<string> Messages = new List<string>();
        public readonly List<string> Shown = new List<string>();
        readonly Queue<Action<Form>> answers = new Queue<Action<Form>>();
        bool answering;
        Exception answerFailure;

        public static void Run(Action<FormDriver> body)
        {
            Exception failure = null;
            var thread = new Thread(() =>
            {
                var driver = new FormDriver();
                var timer = new System.Windows.Forms.Timer { Interval = 50 };
                try
                {
                    driver.Form = new Main_Form();
                    driver.Form.Show();
                    Application.DoEvents();
                    timer.Tick += (s, e) => driver.Answer();
                    timer.Start();
                    body(driver);
                    if (driver.answerFailure != null) throw driver.answerFailure;
                    Assert.Empty(driver.answers);
                }
                catch (Exception e) { failure = e; }
                finally
                {
                    timer.Dispose();
                    driver.Form.Close();
                    driver.Form.Dispose();
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(60000), "the form's thread hung");
            if (failure != null) ExceptionDispatchInfo.Capture(failure).Throw();
        }

        void Answer()
        {
            Form top = null;
            foreach (Form f in Application.OpenForms)
                if (f != Form && f.Visible) top = f;
            if (top == null) return;
            if (top.GetType().Name == "MessageBoxForm")
            {
                Messages.Add((string)Field(top, "msgbox_text"));
                top.Close();
            }
            else if (!answering && answers.Count > 0)
            {
                // Answered from the message loop rather than the tick, so a message box that
                // the answer opens is itself answered by a later tick.
                answering = true;
                var answer = answers.Dequeue();
                Form.BeginInvoke((Action)(() =>
                {
                    try { answer(top); }
                    catch (Exception e) { answerFailure = e; top.Close(); }
                    answering = false;
                }));
            }
        }

        public static object Field(object o, string name)
        {
            for (var t = o.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(name, Any | BindingFlags.DeclaredOnly);
                if (f != null) return f.GetValue(o);
            }
            throw new MissingFieldException(o.GetType().Name, name);
        }

        public static object Call(object o, string method, params object[] args)
        {
            for (var t = o.GetType(); t != null; t = t.BaseType)
                foreach (var m in t.GetMethods(Any | BindingFlags.DeclaredOnly))
                    if (m.Name == method && m.GetParameters().Length == args.Length
                        && (args.Length == 0 || m.GetParameters()[0].ParameterType.IsInstanceOfType(args[0])))
                        return m.Invoke(o, args);
            throw new MissingMethodException(o.GetType().Name, method);
        }

        public T Get<T>(string name) => (T)Field(Form, name);
        public ListBox Program => Get<ListBox>("listBox_ProgramText");
        public string[] Lines()
        {
            var lines = new string[Program.Items.Count];
            Program.Items.CopyTo(lines, 0);
            return lines;
        }

        public void Click(string button) => Get<Button>(button).PerformClick();
        public bool Enabled(string button) => Get<Button>(button).Enabled;

        // Picks an operator as a click in its list does.
        public void Pick(string op)
        {
            var operators = Get<ListBox>("listBox_Operators");
            operators.SelectedItem = op;
            Call(operators, "OnClick", EventArgs.Empty);
        }

        // Queues the answer to the next dialog: each named box gets its text, "+" or "-" picks
        // a direction, and then OK or Cancel is pressed.
        public void Then(params string[] entries)
        {
            answers.Enqueue(dialog =>
            {
                Shown.Add(dialog.Text + Describe(dialog));
                var button = "button_OK";
                foreach (var entry in entries)
                {
                    if (entry == "Cancel") button = "button_Cancel";
                    else if (entry == "+" || entry == "-")
                        ((RadioButton)Field(dialog, entry == "+" ? "radio_Plus" : "radio_Minus")).Checked = true;
                    else
                    {
                        var parts = entry.Split(new[] { '=' }, 2);
                        ((TextBox)Field(dialog, parts[0])).Text = parts[1];
                    }
                }
                ((Button)Field(dialog, button)).PerformClick();
            });
        }

        // What a dialog holds when it opens: its boxes' text and its checked direction.
        static string Describe(Control parent)
        {
            var text = "";
            foreach (Control c in parent.Controls)
            {
                if (c is TextBox) text += " " + c.Text;
                if (c is RadioButton && ((RadioButton)c).Checked) text += " " + c.Text;
                text += Describe(c);
            }
            return text;
        }

        // Queues a full path for the next file dialog, typed into its file name box.
        public void ThenFile(string path)
        {
            answers.Enqueue(dialog =>
            {
                var owner = Field(dialog, "owner");
                ((ComboBox)Field(owner, "fileNameComboBox")).Text = path;
                ((Button)Field(owner, "openSaveButton")).PerformClick();
            });
        }

        // Runs the form's messages until done() or the time is up, and tells which.
        public bool PumpUntil(Func<bool> done, int milliseconds = 5000)
        {
            var until = DateTime.Now.AddMilliseconds(milliseconds);
            while (!done() && DateTime.Now < until)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return done();
        }
    }
}
