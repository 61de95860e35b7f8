/*
 * Drives playback through the main window's controls. It checks the result in three places: the
 * BASS channel state, the song name label and the lyric panel. Each test searches the local
 * server, double-clicks a row to start a song, then clicks buttons or raises handlers by name.
 * Playing waits for any cover download to finish before it reads the name label, so each reading
 * follows the click that changed songs. State and Position read the window's private stream
 * handle.
 */
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using DSkin.Controls;
using DSkin.DirectUI;
using MiviVio.Properties;
using Un4seen.Bass;
using Xunit;

namespace MiviVio.Tests
{
    public class PlayerTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts from reset settings with
        /// the day's update check already marked as done.
        /// </summary>
        public PlayerTests()
        {
            Window.Fresh();
        }

        static string Playing(Window window)
        {
            // A user sees the cover before the next click; Mono's PictureBox throws when a new cover is
            // asked for while the last one still loads.
            var cover = window.Get<PictureBox>("picSong");
            // The field is looked up on PictureBox itself; a null or non-WebClient value counts as
            // not loading, so the wait passes at once.
            var load = typeof(PictureBox).GetField("image_download", BindingFlags.NonPublic | BindingFlags.Instance);
            Window.WaitFor(() => !(load.GetValue(cover) is WebClient client && client.IsBusy));
            return (string)window.UI(() => window.Get<DuiLabel>("labSongName").Text);
        }

        static BASSActive State(Window window)
        {
            // The handle is read again on each call rather than cached, so the state is that of
            // whatever stream the window holds now.
            return Bass.BASS_ChannelIsActive(window.Get<int>("_stream"));
        }

        static double Position(Window window)
        {
            int stream = window.Get<int>("_stream");
            // Converts the byte position of that same stream to seconds; the play-mode test
            // compares it with 1 and 2 seconds to see one song end and the next begin.
            return Bass.BASS_ChannelBytes2Seconds(stream, Bass.BASS_ChannelGetPosition(stream));
        }

        [Fact]
        public void DoubleClickPlaysTheSongAndShowsItsLyrics()
        {
            using (var window = new Window())
            {
                window.Search("Harbor");
                window.DoubleClick(0);
                Assert.Equal("Lin Yi - Harbor Lights", Playing(window));
                Assert.Equal(BASSActive.BASS_ACTIVE_PLAYING, State(window));
                var panel = window.Get<Control>("myLrcPanel");
                // The panel's child controls are read in order on the UI thread: first a title
                // line, then each lyric line, with a repeated chorus shown once per occurrence.
                Assert.Equal(new[] { "Harbor Lights - Lin Yi", "Harbor Lights (chorus)", "Blue Road", "Harbor Lights (chorus)" },
                    window.UI(() => panel.Controls.Cast<Control>().Select(c => c.Text).ToArray()));
                // Starting a song with lyrics switches the main tab to the lyric panel itself;
                // SavesTheLyricSettings checks that this does not happen once automatic lyrics are
                // off.
                Assert.Same(panel, window.UI(() => window.Get<TabControl>("myMainTab").SelectedTab));
            }
        }

        [Fact]
        public void DoubleClickOnAVideoOpensItInTheBrowser()
        {
            using (var window = new Window())
            {
                window.Raise("musicMenu", "OnItemClicked", new ToolStripItemClickedEventArgs(window.Get<ToolStripItem>("toolMenuYyt")));
                window.Search("Night Train");
                window.DoubleClick(0);
                // The browser program registered for http links logs what it is asked to open; the
                // wait passes once the first result's SqUrl appears in that log.
                Window.WaitFor(() => Window.Opened("Browser").Contains(window.Songs[0].SqUrl));
                // An empty name label shows no song was started.
                Assert.Equal("", Playing(window));
            }
        }

        [Fact]
        public void PausesAndResumes()
        {
            using (var window = new Window())
            {
                window.Search("Road Home");
                window.DoubleClick(0);
                // The same button toggles one stream between paused and playing.
                window.Click("btnPlay");
                Assert.Equal(BASSActive.BASS_ACTIVE_PAUSED, State(window));
                window.Click("btnPlay");
                Assert.Equal(BASSActive.BASS_ACTIVE_PLAYING, State(window));
            }
        }

        [Fact]
        public void TheNoResultsRowStartsNothing()
        {
            using (var window = new Window("http://localhost:1/"))
            {
                // The source cannot be reached: only the no-results row is listed.
                window.Search("road");
                // These calls on the no-results row must return without playing or throwing.
                window.DoubleClick(0);
                window.Menu("nextPageMenuItem");
                // The server is switched back before the second search, so that search reaches the
                // local server and simply finds nothing.
                Settings.Default.MusicServer = Window.Server;
                // Nothing is found: the row's menu and the next song in random order do nothing.
                window.Search("no such song");
                foreach (string item in new[] { "copyNameMenuItem", "downQuickMenuItem", "优先128KToolStripMenuItem", "searchArtistMenuItem", "searchAlbumMenuItem" })
                    window.Menu(item);
                window.Click("btnChangeMode");
                window.Click("btnNext");
                Assert.Equal("", Playing(window));
                // The download grid stays empty, so no menu item queued a download.
                Assert.Equal(0, window.Rows("myDowngrid"));
            }
        }

        [Fact]
        public void NextAndPreviousWrapAroundTheList()
        {
            using (var window = new Window())
            {
                window.Search("road");
                // The search lists five songs, so row 4 is the last one.
                window.DoubleClick(4);
                Assert.Equal("Mira;Kai - Road Home", Playing(window));
                // Next from the last row wraps to row 0; Prev then returns to row 4, and Prev
                // again moves to row 3.
                window.Click("btnNext");
                Assert.Equal("Lin Yi - Blue Road", Playing(window));
                window.Click("btnPrev");
                Assert.Equal("Mira;Kai - Road Home", Playing(window));
                window.Click("btnPrev");
                Assert.Equal("AC/DC Tribute - Thunder Road", Playing(window));
            }
        }

        [Fact]
        public void ThePlayModeChoosesWhatPlaysAfterASong()
        {
            using (var window = new Window())
            {
                window.Search("road");
                // Each click of the mode button shows the next of these three labels; three clicks
                // close the cycle.
                var modes = new[] { "随机播放", "单曲循环", "顺序播放" };
                foreach (string mode in modes)
                {
                    window.Click("btnChangeMode");
                    Assert.Equal(mode, window.UI(() => window.Get<DuiLabel>("labPlayMode").Text));
                }
                // After a full cycle the saved mode is 0, so the cycle began at mode 0.
                Assert.Equal(0, Settings.Default.LastPlayMode);
                // In order: the next song follows the end of the first.
                window.DoubleClick(0);
                // Waiting for row 1's name shows the list moved on by itself when row 0 ended.
                Window.WaitFor(() => Playing(window) == "Lin Yi - Harbor Lights");
                // Random: some song of the list follows.
                window.Click("btnChangeMode");
                // A rise past 2 seconds followed by a drop under 1 marks one song ending and
                // another starting, whatever the song lengths.
                Window.WaitFor(() => Position(window) > 2);
                Window.WaitFor(() => Position(window) < 1);
                Assert.Equal(BASSActive.BASS_ACTIVE_PLAYING, State(window));
                // Repeat one: the song starts again.
                window.Click("btnChangeMode");
                string song = Playing(window);
                Window.WaitFor(() => Position(window) > 2);
                Window.WaitFor(() => Position(window) < 1);
                Assert.Equal(song, Playing(window));
                Assert.Equal(BASSActive.BASS_ACTIVE_PLAYING, State(window));
            }
        }

        [Fact]
        public void SeeksWhereTheProgressBarIsLet()
        {
            using (var window = new Window())
            {
                window.Search("Slow River");
                window.DoubleClick(0);
                // Integer arithmetic puts the bar at three fifths of its maximum; the mouse-up
                // handler raised next is what the assertion shows seeks the stream.
                window.UI(() => window.Get<DSkinTrackBar>("timeProgress").Value = window.Get<DSkinTrackBar>("timeProgress").Maximum * 3 / 5);
                window.Raise("timeProgress", "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
                // The range allows for rounding and for playback that continues between the seek
                // and the read.
                Assert.InRange(Position(window), 2.9, 3.4);
            }
        }

        [Fact]
        public void SetsTheVolumeAndMutes()
        {
            using (var window = new Window())
            {
                window.Search("Road Home");
                window.DoubleClick(0);
                var volume = window.Get<DSkinTrackBar>("trackVolume");
                window.UI(() => volume.Value = 30);
                Assert.Equal(30, window.Get<int>("_currentVolume"));
                // Muting sets the bar to 0 but keeps _currentVolume at 30, which the second click
                // restores.
                window.Click("btnVolume");
                Assert.Equal(0, window.UI(() => volume.Value));
                Assert.Equal(30, window.Get<int>("_currentVolume"));
                window.Click("btnVolume");
                Assert.Equal(30, window.UI(() => volume.Value));
            }
        }
    }
}
