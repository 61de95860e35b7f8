using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MiviVio.Properties;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MiviVio.Tests
{
    /// <summary>
    /// The player's main window, run on its own UI thread as Program does, with the music-source
    /// stand-in answering on this machine. Private fields and handlers are reached by name.
    /// </summary>
    sealed class Window : IDisposable
    {
        public const string Server = "http://localhost:18090/";
        static bool _serverStarted;
        readonly Thread _ui;
        public MainFrm Form;

        public Window()
        {
            if (!_serverStarted)
            {
                MusicSource.Server.Start(Server);
                _serverStarted = true;
            }
            Settings.Default.MusicServer = Server;
            // Past the first-run notice, which would wait for a click.
            if (Settings.Default.DownBase == "NorsaZo")
                Settings.Default.DownBase = "程序根目录\\Music";
            var shown = new ManualResetEvent(false);
            _ui = new Thread(() =>
            {
                Form = new MainFrm();
                Form.Shown += delegate { shown.Set(); };
                Application.Run(Form);
            });
            _ui.SetApartmentState(ApartmentState.STA);
            _ui.Start();
            Assert.True(shown.WaitOne(30000), "the window did not show");
        }

        public T Get<T>(string field)
        {
            return (T)UI(() => typeof(MainFrm).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form));
        }

        /// <summary>Calls a private method of the window on its UI thread.</summary>
        public object Call(string method, params object[] args)
        {
            return UI(() => typeof(MainFrm).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form, args));
        }

        public object UI(Func<object> action)
        {
            return Form.Invoke(action);
        }

        public void Dispose()
        {
            UI(() => { Form.Close(); return null; });
            _ui.Join(30000);
        }
    }
}
