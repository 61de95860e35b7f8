/*
 * Checks the skin settings: the background picture, the colour taken from it, the tint opacity and
 * the lyric options. The constructor writes a two-colour picture to a unique temporary file, and
 * Dispose deletes it, so every expected colour can be worked out from that picture. Tint reads the
 * bottom panel's back colour, which shows both the chosen colour and its opacity.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DSkin.Controls;
using MiviVio.Properties;
using Xunit;

namespace MiviVio.Tests
{
    public class SkinTests : IDisposable
    {
        /// <summary>
        /// A new GUID for each test instance keeps the picture files of different tests apart.
        /// </summary>
        readonly string _picture = Path.Combine(Path.GetTempPath(), "miviv-skin-" + Guid.NewGuid().ToString("N") + ".png");

        /// <summary>A skin picture whose top 60 rows are red and bottom 60 rows blue.</summary>
        public SkinTests()
        {
            Window.Fresh();
            using (var bitmap = new Bitmap(100, 120))
            using (var graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(Color.FromArgb(0, 0, 200));
                // The red band is half the height, so averaging the whole picture gives 100,0,100.
                graphics.FillRectangle(new SolidBrush(Color.FromArgb(200, 0, 0)), 0, 0, 100, 60);
                bitmap.Save(_picture, ImageFormat.Png);
            }
        }

        public void Dispose()
        {
            File.Delete(_picture);
        }

        static Color Tint(Window window)
        {
            return (Color)window.UI(() => window.Get<Control>("panelBtm").BackColor);
        }

        [Fact]
        public void ChoosesASkinPictureAndTintsFromIt()
        {
            // Mode 1 takes the colour from the whole picture, as TintsByEachColourMode also shows.
            Settings.Default.MainColorMode = 1;
            using (var window = new Window())
            {
                window.Click("btnSkin", true);
                Form dialog = window.Dialog();
                // The path is typed into the topmost ComboBox of exactly that type in the open
                // dialog; subclasses are skipped.
                dialog.Invoke(new Action(() => dialog.Controls.OfType<ComboBox>().Where(c => c.GetType() == typeof(ComboBox)).OrderBy(c => c.Top).First().Text = _picture));
                Window.Answer(dialog, "Open");
                Window.WaitFor(() => Settings.Default.BackImagePath == _picture);
                Assert.NotNull(window.UI(() => window.Form.BackgroundImage));
                Assert.Equal("100,0,100", Settings.Default.UserColor);
                // The tint is the averaged colour with alpha 100 under the reset settings.
                Assert.Equal(Color.FromArgb(100, 100, 0, 100), Tint(window));
            }
        }

        [Fact]
        public void TintsByEachColourMode()
        {
            Settings.Default.BackImagePath = _picture;
            Settings.Default.MainColorMode = 1;
            using (var window = new Window())
            {
                // Each radio button with its saved mode and colour: the top half gives red, the
                // bottom half blue, the whole picture an even mix.
                var modes = new[] { Tuple.Create("rdbColorPicHeader", 2, "200,0,0"), Tuple.Create("rdbColorPicBtm", 3, "0,0,200"), Tuple.Create("rdbColorPic", 1, "100,0,100") };
                foreach (var mode in modes)
                {
                    window.UI(() => window.Get<DSkinRadioButton>(mode.Item1).Checked = true);
                    Assert.Equal(mode.Item2, Settings.Default.MainColorMode);
                    Assert.Equal(mode.Item3, Settings.Default.UserColor);
                }
                // Queued because the handler waits on the colour dialog that opens.
                window.Raise("rdbColorUser", "OnClick", EventArgs.Empty, true);
                Form dialog = window.Dialog();
                Window.Answer(dialog, "OK");
                Window.WaitFor(() => Settings.Default.MainColorMode == 0);
                // The wait covers only the mode; the pause gives the colour and tint time to
                // follow before they are read.
                System.Threading.Thread.Sleep(300);
                Assert.Equal("0,0,0", Settings.Default.UserColor);
                Assert.Equal(Color.FromArgb(100, 0, 0, 0), Tint(window));
            }
        }

        [Fact]
        public void SetsTheTintOpacity()
        {
            using (var window = new Window())
            {
                window.UI(() => window.Get<DSkinTrackBar>("trackColorOpacity").Value = 40);
                Assert.Equal(40, Settings.Default.ColorOpacity);
                // Opacity changes only the alpha; the rest is the colour left from the reset
                // settings.
                Assert.Equal(Color.FromArgb(40, 30, 144, 255), Tint(window));
            }
        }

        [Fact]
        public void SavesTheLyricSettings()
        {
            using (var window = new Window())
            {
                window.UI(() =>
                {
                    window.Get<DSkinNumericUpDown>("txtLrcNum").Value = 6;
                    window.Get<DSkinNumericUpDown>("txtLrcTime").Value = 1.5m;
                    window.Get<DSkinCheckBox>("chbEnableLrc").Checked = false;
                    window.Get<DSkinCheckBox>("chbLrcAuto").Checked = false;
                    return null;
                });
                // Reload reads the saved settings again, so these checks pass only if the handlers
                // saved them.
                Settings.Default.Reload();
                Assert.False(Settings.Default.EnableLrc);
                // The lyric number box is saved as LrcSpeed.
                Assert.Equal(6, Settings.Default.LrcSpeed);
                Assert.False(Settings.Default.LrcAuto);
                Assert.Equal(1.5f, Settings.Default.LrcTime);
                // Lyrics no longer take over the window.
                window.Search("Harbor");
                window.DoubleClick(0);
                Assert.Equal("mySearchPage", window.UI(() => window.Get<TabControl>("myMainTab").SelectedTab.Name));
            }
        }
    }
}
