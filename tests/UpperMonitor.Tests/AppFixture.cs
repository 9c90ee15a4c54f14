using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace UpperMonitor.Tests
{
    /// <summary>
    /// One MainForm for the whole run, started as Program.Main starts it, on its own UI thread.
    /// It is never closed: its closing ends the process. The program writes beside the test
    /// host, so its font is put there.
    /// </summary>
    public class AppFixture
    {
        public static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;
        public static readonly string Root = FindRoot();
        public readonly MainForm Form;

        public AppFixture()
        {
            string font = Path.Combine(Application.StartupPath, "font.ttf");
            if (!File.Exists(font))
            {
                File.Copy(Path.Combine(Bin, "font.ttf"), font);
            }
            ManualResetEventSlim shown = new ManualResetEventSlim();
            MainForm form = null;
            Thread ui = new Thread(() =>
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                form = new MainForm();
                form.Shown += (s, e) => shown.Set();
                Application.Run(form);
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            Assert.True(shown.Wait(60000), "the window did not open");
            Form = form;
        }

        private static string FindRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "stubs")))
            {
                dir = Path.GetDirectoryName(dir);
            }
            return dir;
        }

        public static string DataDir
        {
            get { return Path.Combine(Application.StartupPath, "Data", DateTime.Now.ToString("yyyyMMdd")); }
        }

        /// <summary>
        /// The files of a folder that the program may not have made yet.
        /// </summary>
        public static string[] Files(string folder, string pattern = "*")
        {
            return Directory.Exists(folder) ? Directory.GetFiles(folder, pattern) : new string[0];
        }

        /// <summary>
        /// Runs a command to its end and returns what it printed.
        /// </summary>
        public static string Run(string command, string arguments)
        {
            ProcessStartInfo info = new ProcessStartInfo(command, arguments);
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            return Process.Start(info).StandardOutput.ReadToEnd();
        }

        public static bool WaitFor(Func<bool> condition, int milliseconds = 8000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > milliseconds)
                {
                    return false;
                }
                Thread.Sleep(20);
            }
            return true;
        }

        public T Ui<T>(Func<T> work)
        {
            return (T)Form.Invoke(work);
        }

        public void Ui(Action work)
        {
            Form.Invoke(work);
        }

        public T Find<T>(string name) where T : Control
        {
            return (T)Form.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Clicks a control without waiting, so that a message box it opens does not block.
        /// </summary>
        public void Click(string name)
        {
            Control control = Find<Control>(name);
            Form.BeginInvoke(new Action(() => typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty })));
        }

        /// <summary>
        /// Waits for a message box, closes it and returns its text.
        /// </summary>
        public string TakeMessageBox()
        {
            Form box = null;
            Assert.True(WaitFor(() => (box = Ui(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != Form))) != null), "no message box");
            string text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
            box.Invoke(new Action(box.Close));
            return text;
        }

        /// <summary>
        /// Chooses the port and 115200 baud, then clicks Open as a user does.
        /// </summary>
        public void OpenPort(string port)
        {
            Ui(() =>
            {
                ComboBox cboPort = Find<ComboBox>("cboPort");
                cboPort.Items.Clear();
                cboPort.Items.Add(port);
                cboPort.SelectedIndex = 0;
                Find<ComboBox>("cboBaudRate").SelectedIndex = 0;
            });
            Click("btnPortSwitch");
            Assert.True(WaitFor(() => Form.serialPort.IsOpen), "the port did not open");
        }

        public void ClosePort()
        {
            Assert.True(WaitFor(() => Ui(() => Find<Panel>("pnlSPSet").Enabled)), "the request did not end");
            Click("btnPortSwitch");
            Assert.True(WaitFor(() => !Form.serialPort.IsOpen), "the port did not close");
        }

        /// <summary>
        /// Lets the counter stand-in count the batch: the port is opened, the request answered
        /// and, where a count came, its saving awaited; then the port is closed.
        /// </summary>
        public void Count(string batch)
        {
            using (Counter counter = new Counter(batch))
            {
                CommStateIndex.GetCurrencyTail = CommState.NoState;
                MultiCurrencyList.DisplayRefreshIndex = 0;
                OpenPort(counter.Port);
                if (!batch.Contains("answer"))
                {
                    Assert.True(WaitFor(() => CommStateIndex.GetCurrencyTail == CommState.Succeed && MultiCurrencyList.SavedMark), "the count was not saved");
                }
                ClosePort();
            }
        }
    }

    /// <summary>
    /// The counter stand-in from stubs/counter, answering from a batch file.
    /// </summary>
    public class Counter : IDisposable
    {
        private readonly Process process;
        public readonly string Port;

        public Counter(string batch, string link = null)
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, batch);
            ProcessStartInfo info = new ProcessStartInfo("python3", "\"" + Path.Combine(AppFixture.Root, "stubs", "counter", "counter.py") + "\" " + file + (link == null ? "" : " --link " + link));
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            process = Process.Start(info);
            Port = process.StandardOutput.ReadLine();
        }

        public void Dispose()
        {
            Process.Start("kill", process.Id.ToString()).WaitForExit();
            process.WaitForExit();
        }
    }

    [CollectionDefinition("App")]
    public class AppCollection : ICollectionFixture<AppFixture>
    {
    }
}
