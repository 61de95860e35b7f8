using System.Windows.Forms;
using DSkin.Controls;
using DSkin.DirectUI;
using MiviVio.Properties;
using Xunit;

namespace MiviVio.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartsWithSavedSettings()
        {
            Settings.Default.LastPlayMode = 1;
            Settings.Default.SearchType = "qq";
            Settings.Default.DownBase = "/tmp/miviv-music";
            Settings.Default.ListenQuality = 0;
            using (var window = new Window())
            {
                Assert.Equal("随机播放", window.Get<DuiLabel>("labPlayMode").Text);
                Assert.Equal("QQ音乐", window.Get<DSkinLabel>("btnSelect").Text);
                Assert.Equal("/tmp/miviv-music", window.Get<DSkinTextBox>("txtDownBase").Text);
                Assert.True(window.Get<DSkinRadioButton>("rdbListen128").Checked);
                Assert.Equal("qq", window.Get<string>("_type"));
            }
        }
    }
}
