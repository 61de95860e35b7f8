/*
 * Checks what the window does when it starts and closes. It loads saved settings into the
 * controls, saves them back on close, runs an update check and uses a saved proxy. Settings are
 * written before each Window is built so that the form reads them when it loads. The update tests
 * set LastCheck two days back, whereas Fresh marks the check as done today.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using DSkin.Controls;
using DSkin.DirectUI;
using MiviVio.Music;
using MiviVio.Properties;
using Xunit;

namespace MiviVio.Tests
{
    public class StartTests
    {
        public StartTests()
        {
            Window.Fresh();
        }

        [Fact]
        public void StartsWithSavedSettings()
        {
            Settings.Default.LastPlayMode = 1;
            Settings.Default.SearchType = "qq";
            Settings.Default.DownBase = "/tmp/miviv-music";
            // ListenQuality 0 shows as the 128 listening choice.
            Settings.Default.ListenQuality = 0;
            using (var window = new Window())
            {
                Assert.Equal("随机播放", window.Get<DuiLabel>("labPlayMode").Text);
                Assert.Equal("QQ音乐", window.Get<DSkinLabel>("labSelect").Text);
                Assert.Equal("/tmp/miviv-music", window.Get<DSkinTextBox>("txtDownBase").Text);
                Assert.True(window.Get<DSkinRadioButton>("rdbListen128").Checked);
                // The saved search type also sets the private _type.
                Assert.Equal("qq", window.Get<string>("_type"));
            }
        }

        [Fact]
        public void SavesTheSettingsWhenTheWindowCloses()
        {
            using (var window = new Window())
            {
                window.UI(() =>
                {
                    window.Get<DSkinTextBox>("txtDownBase").Text = "/tmp/songs";
                    window.Get<DSkinRadioButton>("rdbNameUser").Checked = true;
                    window.Get<DSkinTextBox>("txtNameType").Text = " %NAME% ";
                    window.Get<DSkinRadioButton>("rdbDownAuto").Checked = true;
                    window.Get<DSkinRadioButton>("rdbDown192").Checked = true;
                    window.Get<DSkinCheckBox>("chbDownPic").Checked = true;
                    window.Get<DSkinNumericUpDown>("txtDownMax").Value = 5;
                    return null;
                });
            }
            // The settings are read after the window closes and a reload, so they must have been
            // saved on close.
            Settings.Default.Reload();
            Assert.Equal("/tmp/songs", Settings.Default.DownBase);
            Assert.Equal(1, Settings.Default.NameChoose);
            // The name pattern is saved trimmed.
            Assert.Equal("%NAME%", Settings.Default.NameType);
            Assert.Equal(1, Settings.Default.PathChoose);
            // The 192 download choice is saved as quality 1.
            Assert.Equal(1, Settings.Default.DownQuality);
            Assert.True(Settings.Default.DownPic);
            Assert.Equal(5, Settings.Default.DownMax);
        }

        [Fact]
        public void OffersANewerVersionOnceADayAndOpensItsPage()
        {
            // The server reports a higher version than the program's, so the window opens a
            // message box when it starts.
            MusicSource.Server.Version = "9.9";
            Settings.Default.LastCheck = DateTime.Now.AddDays(-2);
            try
            {
                using (var window = new Window())
                {
                    Form box = window.Dialog();
                    Assert.Contains("发现新的版本", Window.Message(box));
                    Window.Answer(box, "Yes");
                    // Yes opens the server's download page through the registered browser program,
                    // as its log shows.
                    Window.WaitFor(() => Window.Opened("Browser").Contains(Window.Server + "download.html"));
                    Window.WaitForUpdateCheck();
                }
                // Checked within the day, so no second prompt.
                using (var window = new Window())
                {
                    // No dialog is expected, so there is nothing to wait for; after a pause only
                    // the main window may be open.
                    System.Threading.Thread.Sleep(2000);
                    Assert.Equal(1, window.UI(() => Application.OpenForms.Count));
                }
            }
            finally
            {
                // Restores the server version so that later tests get no prompt.
                MusicSource.Server.Version = "1.0";
            }
        }

        [Fact]
        public void UsesTheSavedProxy()
        {
            // Port 0 picks a free port; this listener acts as the proxy, and its port is saved for
            // the window.
            var proxy = new TcpListener(IPAddress.Loopback, 0);
            proxy.Start();
            Settings.Default.LastCheck = DateTime.Now.AddDays(-2);
            Settings.Default.UseProxy = true;
            Settings.Default.ProxyIp = "localhost";
            Settings.Default.ProxyPort = ((IPEndPoint)proxy.LocalEndpoint).Port.ToString();
            // Mono sends requests for "localhost" past any proxy, so this machine goes by its name.
            string server = "http://" + Dns.GetHostName() + ":18090/";
            try
            {
                using (new Window(server))
                {
                    Window.WaitFor(() => proxy.Pending());
                    using (TcpClient client = proxy.AcceptTcpClient())
                    {
                        string request = new StreamReader(client.GetStream()).ReadLine();
                        // Through a proxy, the request line carries the full server address, so
                        // the update check shows that the proxy was used.
                        Assert.Equal("GET " + server + "ver.html HTTP/1.1", request);
                    }
                    Window.WaitForUpdateCheck();
                }
            }
            finally
            {
                proxy.Stop();
                // CommonHelper.UseProxy is static and outlives the window, so it is cleared for
                // later tests.
                CommonHelper.UseProxy = false;
            }
        }
    }
}
