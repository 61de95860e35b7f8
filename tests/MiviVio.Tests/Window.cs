using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using MiviVio.Music;
using MiviVio.Properties;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MiviVio.Tests
{
    /// <summary>
    /// The player's main window, run on a UI thread as Program does, with the music-source
    /// stand-in answering on this machine. Private fields and handlers are reached by name. The
    /// browser and Explorer stand-ins beside the tests are registered as the program finds them.
    /// </summary>
    sealed class Window : IDisposable
    {
        public const string Server = "http://localhost:18090/";
        static bool _serverStarted;
        // One UI thread runs every window in turn, as Windows Forms keeps state on the first.
        static readonly BlockingCollection<Action> Windows = new BlockingCollection<Action>();
        readonly ManualResetEvent _closed = new ManualResetEvent(false);
        public MainFrm Form;

        public static readonly string Bin = Path.GetDirectoryName(typeof(Window).Assembly.Location);

        public Window(string server = Server)
        {
            if (!_serverStarted)
            {
                MusicSource.Server.Start(Server);
                _serverStarted = true;
                Registry.ClassesRoot.CreateSubKey(@"http\shell\open\command").SetValue("", "\"" + Path.Combine(Bin, "Browser.exe") + "\" \"%1\"");
                Environment.CurrentDirectory = Bin;
                StartUIThread();
            }
            Settings.Default.MusicServer = server;
            // Past the first-run notice, which would wait for a click.
            if (Settings.Default.DownBase == "NorsaZo")
                Settings.Default.DownBase = "程序根目录\\Music";
            var shown = new ManualResetEvent(false);
            Windows.Add(() =>
            {
                Form = new MainFrm();
                Form.Shown += delegate { shown.Set(); };
                Application.Run(Form);
                _closed.Set();
            });
            Assert.True(shown.WaitOne(30000), "the window did not show");
        }

        static void StartUIThread()
        {
            var ui = new Thread(() =>
            {
                foreach (Action run in Windows.GetConsumingEnumerable())
                    run();
            }) { IsBackground = true };
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
        }

        /// <summary>Default settings, with the day's update check already done.</summary>
        public static void Fresh()
        {
            Settings.Default.Reset();
            Settings.Default.LastCheck = DateTime.Now;
        }

        /// <summary>
        /// Waits until the update check has saved its time, so that the next save of the settings
        /// does not meet the check's save on the file.
        /// </summary>
        public static void WaitForUpdateCheck()
        {
            WaitFor(() => DateTime.Now - Settings.Default.LastCheck < TimeSpan.FromMinutes(1));
            Thread.Sleep(1000);
        }

        public T Get<T>(string field)
        {
            return (T)UI(() => Field(field).GetValue(Form));
        }

        /// <summary>Calls a private method of the window on its UI thread.</summary>
        public object Call(string method, params object[] args)
        {
            return UI(() => typeof(MainFrm).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form, args));
        }

        /// <summary>
        /// Raises an event of a control or menu item as the user would (onEvent names its
        /// protected On method, such as OnMouseClick). With queued set the call is not awaited, for
        /// handlers that wait on a dialog.
        /// </summary>
        public void Raise(string name, string onEvent, EventArgs args, bool queued = false)
        {
            Action raise = () =>
            {
                object target = Field(name)?.GetValue(Form) ?? Form.Controls[name];
                target.GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Instance).First(m => m.Name == onEvent && m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType.IsInstanceOfType(args)).Invoke(target, new object[] { args });
            };
            Run(raise, queued);
        }

        /// <summary>Clicks a button or label of the window.</summary>
        public void Click(string name, bool queued = false)
        {
            Raise(name, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0), queued);
        }

        /// <summary>Picks a menu item of the window.</summary>
        public void Menu(string item, bool queued = false)
        {
            Run(() => Get<ToolStripItem>(item).PerformClick(), queued);
        }

        /// <summary>Runs an action on the UI thread, or queues it there without waiting.</summary>
        void Run(Action action, bool queued)
        {
            if (queued)
                Form.BeginInvoke(action);
            else
                Form.Invoke(action);
        }

        /// <summary>Types text in the search box and presses Enter, then waits for the results.</summary>
        public void Search(string text)
        {
            UI(() => { Get<Control>("txtSearch").Text = text; return null; });
            Searching(() => Raise("txtSearch", "OnKeyDown", new KeyEventArgs(Keys.Enter)));
        }

        /// <summary>Runs an action that starts a search and waits until its songs are listed.</summary>
        public void Searching(Action action)
        {
            object before = Get<object>("_srList");
            action();
            WaitFor(() => Get<object>("_srList") != before && Get<Control>("txtSearch").Enabled);
            Thread.Sleep(200);
        }

        public List<SongResult> Songs
        {
            get { return Get<List<SongResult>>("_srList"); }
        }

        public void Set(string field, object value)
        {
            UI(() => { Field(field).SetValue(Form, value); return null; });
        }

        static FieldInfo Field(string name)
        {
            return typeof(MainFrm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
        }

        /// <summary>Double-clicks a song of the search grid, as the user does to play it.</summary>
        public void DoubleClick(int row)
        {
            Raise("mySearchGrid", "OnCellContentDoubleClick", new DataGridViewCellEventArgs(1, row));
        }

        /// <summary>The number of rows a grid shows.</summary>
        public int Rows(string grid)
        {
            return (int)UI(() => Get<DataGridView>(grid).Rows.Count);
        }

        /// <summary>Selects only the given rows of a grid, as a click would.</summary>
        public void Select(string grid, params int[] rows)
        {
            UI(() =>
            {
                var view = Get<DataGridView>(grid);
                view.ClearSelection();
                foreach (int row in rows)
                    view.Rows[row].Selected = true;
                return null;
            });
        }

        /// <summary>The dialog the window has open, once it shows.</summary>
        public Form Dialog()
        {
            Form dialog = null;
            WaitFor(() => (dialog = (Form)UI(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != Form && f.Visible))) != null);
            return dialog;
        }

        /// <summary>Clicks the button of a dialog that shows the given text.</summary>
        public static void Answer(Form dialog, string button)
        {
            dialog.Invoke(new Action(() => dialog.Controls.OfType<Button>().First(b => b.Text == button).PerformClick()));
            WaitFor(() => dialog.IsDisposed || !dialog.Visible);
        }

        /// <summary>The text of an open message box.</summary>
        public static string Message(Form box)
        {
            return (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
        }

        /// <summary>What a stand-in program (Browser or Explorer) has been asked to open so far.</summary>
        public static string Opened(string program)
        {
            string log = Path.Combine(Bin, program + ".log");
            return File.Exists(log) ? File.ReadAllText(log) : "";
        }

        public static void WaitFor(Func<bool> condition, int seconds = 20)
        {
            var end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "timed out waiting");
                Thread.Sleep(100);
            }
        }

        public object UI(Func<object> action)
        {
            return Form.Invoke(action);
        }

        public void Dispose()
        {
            // The program ends with its window; here the next window follows, so the play timer stops.
            // A dialog left open by a failed test is closed first.
            UI(() =>
            {
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f != Form).ToArray())
                    dialog.Close();
                Get<System.Windows.Forms.Timer>("_updateTimer").Stop();
                Form.Close();
                return null;
            });
            // Mono at times keeps a loop running after a message box closes; later windows then
            // go to a new UI thread.
            if (!_closed.WaitOne(10000))
                StartUIThread();
        }
    }
}
