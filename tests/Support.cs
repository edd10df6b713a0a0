using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace WindowsApplication3.Tests
{
    /// <summary>
    /// Runs every test body on one UI thread, as Mono's Windows Forms wants, and answers the
    /// modal dialogs that a job opens, since nobody clicks in CI.
    /// </summary>
    static class Ui
    {
        static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
        static readonly List<KeyValuePair<Type, Action<Form>>> answers = new List<KeyValuePair<Type, Action<Form>>>();
        /// <summary>Texts of the message boxes shown and closed since the last Clear.</summary>
        public static readonly List<string> Messages = new List<string>();
        /// <summary>How message boxes are answered; No unless a test says otherwise.</summary>
        public static DialogResult MessageAnswer;
        public static readonly string Repo = FindRepo();

        static Ui()
        {
            // A driver left by an earlier build would be used instead of the one just embedded.
            File.Delete("mpusbapi.dll");
            Thread t = new Thread(Loop);
            t.IsBackground = true;
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
        }

        static string FindRepo()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "stubs")))
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            return dir;
        }

        static void Loop()
        {
            System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer();
            answer.Interval = 100;
            answer.Tick += Answer;
            answer.Start();
            foreach (Action a in work.GetConsumingEnumerable())
                a();
        }

        /// <summary>
        /// Fills and closes the open modal dialogs: the first queued answer of a dialog's type,
        /// else Cancel; a message box is recorded and answered with MessageAnswer.
        /// </summary>
        static void Answer(object sender, EventArgs e)
        {
            foreach (Form f in new List<Form>(OpenForms()))
            {
                if (!f.Visible || !f.Modal || f.DialogResult != DialogResult.None) continue;
                if (f.GetType().Name == "MessageBoxForm")
                {
                    Messages.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f));
                    f.DialogResult = MessageAnswer;
                    continue;
                }
                int i = answers.FindIndex(a => a.Key.IsInstanceOfType(f));
                if (i < 0)
                {
                    f.DialogResult = DialogResult.Cancel;
                    continue;
                }
                Action<Form> fill = answers[i].Value;
                answers.RemoveAt(i);
                fill(f);
            }
        }

        static IEnumerable<Form> OpenForms()
        {
            foreach (Form f in Application.OpenForms) yield return f;
        }

        /// <summary>Queues the answer to the next dialog of type T.</summary>
        public static void On<T>(Action<T> fill) where T : Form
        {
            answers.Add(new KeyValuePair<Type, Action<Form>>(typeof(T), f => fill((T)f)));
        }

        public static void Run(Action body)
        {
            ExceptionDispatchInfo error = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                work.Add(() =>
                {
                    answers.Clear();
                    Messages.Clear();
                    MessageAnswer = DialogResult.No;
                    try { body(); }
                    catch (Exception e) { error = ExceptionDispatchInfo.Capture(e); }
                    foreach (Form f in new List<Form>(OpenForms()))
                    {
                        if (f is USBdemo) Reach.Get<System.ComponentModel.BackgroundWorker>(f, "backgroundWorker1").CancelAsync();
                        f.Dispose();
                    }
                    done.Set();
                });
                done.Wait();
            }
            if (error != null) error.Throw();
        }

        /// <summary>Pumps messages until the condition holds or the time runs out.</summary>
        public static bool Until(Func<bool> condition, int ms = 10000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (!condition())
            {
                if (DateTime.Now > end) return false;
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }

        public static void Pump(int ms)
        {
            Until(() => false, ms);
        }
    }

    /// <summary>
    /// Reaches the form's private controls, fields and handlers, as its designer wiring does.
    /// </summary>
    static class Reach
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static T Get<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, All).GetValue(o);
        }

        public static void Set(object o, string name, object value)
        {
            o.GetType().GetField(name, All).SetValue(o, value);
        }

        /// <summary>Calls a handler as its event does: (null, EventArgs.Empty) unless given.</summary>
        public static object Call(object o, string name, params object[] args)
        {
            MethodInfo m = o.GetType().GetMethod(name, All);
            if (args.Length == 0 && m.GetParameters().Length == 2) args = new object[] { null, EventArgs.Empty };
            try { return m.Invoke(o, args); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        }

        public static string Text(object o, string name)
        {
            return Get<Control>(o, name).Text;
        }
    }

    /// <summary>
    /// The main form as the program starts it, with an empty settings store, and the network
    /// and serial stand-in from stubs/.
    /// </summary>
    static class App
    {
        public static void ClearSettings()
        {
            Microsoft.Win32.RegistryKey key = Application.UserAppDataRegistry;
            foreach (string name in key.GetValueNames()) key.DeleteValue(name);
            key.Close();
        }

        /// <summary>Starts the program's form and waits until Load has run.</summary>
        public static USBdemo Start(bool clear = true)
        {
            if (clear) ClearSettings();
            USBdemo form = new USBdemo();
            form.Show();
            Ui.Until(() => Reach.Get<System.Windows.Forms.Timer>(form, "timer1").Enabled);
            return form;
        }

        /// <summary>Starts the program on a USB model and waits for the status line.</summary>
        public static USBdemo StartUsb(string menu, int model)
        {
            USBdemo form = Start();
            Reach.Call(form, menu);
            Ui.Until(() => Status(form) == "USB Connected - " + model);
            return form;
        }

        public static string Status(USBdemo form)
        {
            return Reach.Get<ToolStripStatusLabel>(form, "toolStripStatusLabel1").Text;
        }

        /// <summary>
        /// Runs rds_device on free ports and a serial link of this test run until disposed;
        /// extra arguments (such as --password) are passed on.
        /// </summary>
        public static Device Device(string args = "")
        {
            return new Device("--tcp 0 --udp 0 --serial /dev/ttyUSB" + (100 + Process.GetCurrentProcess().Id % 900) + " " + args);
        }
    }

    sealed class Device : IDisposable
    {
        readonly Process p;
        public readonly string Tcp, Udp, Serial;

        public Device(string args)
        {
            ProcessStartInfo info = new ProcessStartInfo(Path.Combine(Ui.Repo, "stubs", "rds_device"), args);
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            p = Process.Start(info);
            // "rds_device ready tcp=N udp=N serial=PATH pty=PATH"
            foreach (string word in p.StandardOutput.ReadLine().Split(' '))
            {
                if (word.StartsWith("tcp=")) Tcp = word.Substring(4);
                if (word.StartsWith("udp=")) Udp = word.Substring(4);
                if (word.StartsWith("serial=")) Serial = word.Substring(7);
            }
        }

        public void Dispose()
        {
            // SIGTERM lets the stand-in remove its serial link.
            Process.Start("kill", p.Id.ToString()).WaitForExit();
            p.WaitForExit(5000);
        }
    }
}
