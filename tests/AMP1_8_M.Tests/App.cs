using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AMP1_8_M.Tests
{
    /// <summary>
    /// The program as Program.Main starts it: one MainForm run by Application.Run on its own UI
    /// thread, shared by the tests (the program holds UDP 30303 while it runs). Tests run the
    /// form's handlers on that thread. Every modal dialog and message box the code shows is
    /// recorded in Messages and answered by Answer (OK when Answer gives null).
    /// </summary>
    internal static class App
    {
        private static MainForm form;
        private static readonly HashSet<Form> Handled = new HashSet<Form>();
        public static readonly List<string> Messages = new List<string>();
        public static Func<Form, DialogResult?> Answer;

        public static MainForm Form
        {
            get
            {
                if (form == null)
                {
                    Start();
                }
                return form;
            }
        }

        private static void Start()
        {
            TestEnv.Init();
            ManualResetEvent Shown = new ManualResetEvent(false);
            Thread Ui = new Thread(() =>
            {
                Application.EnableVisualStyles();
                MainForm Main = new MainForm();
                System.Windows.Forms.Timer Closer = new System.Windows.Forms.Timer { Interval = 200 };
                Closer.Tick += (s, e) => AnswerDialogs(Main);
                Closer.Start();
                Main.Shown += (s, e) => { form = Main; Shown.Set(); };
                Application.Run(Main);
            });
            Ui.SetApartmentState(ApartmentState.STA);
            Ui.IsBackground = true;
            Ui.Start();
            Assert.True(Shown.WaitOne(TimeSpan.FromSeconds(60)), "the main window did not open");
        }

        private static void AnswerDialogs(MainForm Main)
        {
            // A form that is shown again (a file dialog, say) is answered again.
            Handled.RemoveWhere(F => !F.Visible);
            foreach (Form Open in Application.OpenForms.Cast<Form>().ToList())
            {
                if (Open == Main || !Open.Modal || !Open.Visible || Handled.Contains(Open))
                {
                    continue;
                }
                Handled.Add(Open);
                FieldInfo Text = Open.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                Messages.Add(Open.Text + ": " + (Text != null ? Text.GetValue(Open) : ""));
                DialogResult? Result = Answer == null ? null : Answer(Open);
                Open.DialogResult = Result ?? DialogResult.OK;
            }
        }

        /// <summary>
        /// Runs one of MainForm's methods (a handler or what it calls) on the UI thread.
        /// </summary>
        public static object Call(string Method, params object[] Args)
        {
            MethodInfo M = typeof(MainForm).GetMethod(Method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
            return Form.Invoke((Func<object>)(() => M.Invoke(form, Args)));
        }

        public static T Get<T>(string Field)
        {
            FieldInfo F = typeof(MainForm).GetField(Field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
            return (T)Form.Invoke((Func<object>)(() => F.GetValue(form)));
        }

        public static void Run(Action A)
        {
            Form.Invoke(A);
        }

        /// <summary>
        /// Lets the UI thread work (discovery replies come in on their own) until Done holds.
        /// </summary>
        public static bool WaitFor(Func<bool> Done, int Seconds = 20)
        {
            DateTime End = DateTime.Now.AddSeconds(Seconds);
            while (DateTime.Now < End)
            {
                if ((bool)Form.Invoke(Done))
                {
                    return true;
                }
                Thread.Sleep(200);
            }
            return false;
        }

        public static string Log()
        {
            return Form.Logging.GetCurrentLog();
        }
    }
}
