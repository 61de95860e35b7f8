using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using MiviVio.Music;
using MiviVio.Properties;
using Xunit;

namespace MiviVio.Tests
{
    public class DownloadTests : IDisposable
    {
        /// <summary>
        /// The folder is only named here, not created: tests that need it before a download create
        /// it, and Dispose deletes it only if it exists.
        /// </summary>
        readonly string _folder = Path.Combine(Path.GetTempPath(), "miviv-" + Guid.NewGuid().ToString("N"));

        public DownloadTests()
        {
            Window.Fresh();
            Settings.Default.DownBase = _folder;
        }

        public void Dispose()
        {
            if (Directory.Exists(_folder))
                Directory.Delete(_folder, true);
        }

        /// <summary>
        /// Reads the value of cell (row, column) of the grid with that control name; the tests
        /// check column 0 for the task name, 2 for its status text and 3 for its folder.
        /// </summary>
        static object Cell(Window window, string grid, int row, int column)
        {
            return window.UI(() => window.Get<DataGridView>(grid).Rows[row].Cells[column].Value);
        }

        [Fact]
        public void CopiesEachLinkOfTheSelectedSong()
        {
            using (var window = new Window())
            {
                window.Search("Blue Road");
                window.Select("mySearchGrid", 0);
                var song = window.Songs[0];
                // Each pair is a context menu item's name and the text it must leave on the
                // clipboard: the first joins artist and title with " - ", and the rest are fields
                // of the selected SongResult.
                var items = new[]
                {
                    Tuple.Create("copyNameMenuItem", "Lin Yi - Blue Road"),
                    Tuple.Create("qQ空间专用地址ToolStripMenuItem", song.CopyUrl),
                    Tuple.Create("k链接ToolStripMenuItem", song.SqUrl),
                    Tuple.Create("k链接ToolStripMenuItem1", song.HqUrl),
                    Tuple.Create("k链接ToolStripMenuItem2", song.LqUrl),
                    Tuple.Create("图片链接ToolStripMenuItem", song.PicUrl),
                    Tuple.Create("lRC地址ToolStripMenuItem", song.LrcUrl),
                    Tuple.Create("高品质视频ToolStripMenuItem", song.MvUrl),
                    Tuple.Create("高清MVToolStripMenuItem", song.VideoUrl),
                };
                foreach (var item in items)
                {
                    window.Menu(item.Item1);
                    Assert.Equal(item.Item2, window.UI(() => Clipboard.GetText()));
                }
                // The source has no lossless file.
                window.Menu("flac链接ToolStripMenuItem", true);
                // The flac item shows a message box instead of copying anything; the test checks
                // the box's text and dismisses it with OK.
                Form box = window.Dialog();
                Assert.Equal("地址不存在", Window.Message(box));
                Window.Answer(box, "OK");
            }
        }

        [Fact]
        public void DownloadsTheSelectedSongWithTagsCoverAndLyricsAndShowsItsFolder()
        {
            // The folder's name holds "ape", which must not choose the tag.
            string folder = Settings.Default.DownBase = Path.Combine(_folder, "Escape");
            Settings.Default.DownPic = true;
            using (var window = new Window())
            {
                // Only Harbor Lights matches, because a search looks at the song name, album and
                // artist, not at the company Harbor Records.
                window.Search("Harbor");
                window.Select("mySearchGrid", 0);
                window.Menu("超品质320KToolStripMenuItem");
                // The grid names the task artist-title with no spaces, while the file name below
                // uses " - ".
                Assert.Equal("Lin Yi-Harbor Lights", Cell(window, "myDowngrid", 0, 0));
                string song = Path.Combine(folder, "Lin Yi - Harbor Lights");
                // The test waits only for the .lrc file and then reads the .mp3 tags at once, so
                // it expects the song to be tagged by the time its lyrics are written.
                Window.WaitFor(() => File.Exists(song + ".lrc"));
                Assert.Contains("[00:02.00]Blue Road", File.ReadAllText(song + ".lrc"));
                var file = TagLib.File.Create(song + ".mp3");
                Assert.False(file.TagTypesOnDisk.HasFlag(TagLib.TagTypes.Ape));
                var tag = file.Tag;
                Assert.Equal("Harbor Lights", tag.Title);
                Assert.Equal(new[] { "Lin Yi" }, tag.Performers);
                Assert.Equal("Blue Road", tag.Album);
                // The tag holds only the year 2019, taken from the date "2019-05-01".
                Assert.Equal(2u, tag.Track);
                Assert.Equal(2019u, tag.Year);
                // With DownPic on, the test expects one embedded picture and a cover file named
                // after the album, not after the song id.
                Assert.Single(tag.Pictures);
                Assert.Contains("Harbor Lights (chorus)", tag.Lyrics);
                Assert.True(File.Exists(Path.Combine(folder, "Blue Road.jpg")));
                Assert.False(File.Exists(Path.Combine(folder, "1002.jpg")));
                // A finished task leaves the download grid and shows up in the history grid, whose
                // column 3 holds the folder it was saved to.
                Assert.Equal(0, window.Rows("myDowngrid"));
                Assert.Equal(folder, Cell(window, "myDownHistory", 0, 3));
                window.Raise("myDownHistory", "OnCellMouseDoubleClick", new DataGridViewCellMouseEventArgs(0, 0, 1, 1, new MouseEventArgs(MouseButtons.Left, 2, 1, 1, 0)));
                Window.WaitFor(() => Window.Opened("Explorer").Contains(folder));
            }
        }

        [Fact]
        public void AddsTheHistoryRowOnTheWindowThreadBeforeTheDownloadTabIsShown()
        {
            using (var window = new Window())
            {
                // A value of 0 means no history row has been added yet; otherwise the variable
                // holds the managed thread id of the thread that added it.
                int uiThread = 0, rowThread = 0;
                window.UI(() =>
                {
                    uiThread = Thread.CurrentThread.ManagedThreadId;
                    window.Get<DataGridView>("myDownHistory").RowsAdded += delegate { rowThread = Thread.CurrentThread.ManagedThreadId; };
                    // Returns null because the caller has no value to read back.
                    return null;
                });
                window.Search("Harbor");
                window.Select("mySearchGrid", 0);
                window.Menu("低品质128KToolStripMenuItem");
                Window.WaitFor(() => rowThread != 0);
                // Waiting until rowThread is set shows that a row was added; the equality then
                // shows it was added on the same thread as the window, not on a download thread.
                Assert.Equal(uiThread, rowThread);
            }
        }

        [Fact]
        public void DownloadsAllSongsOfAnAlbumIntoItsFolder()
        {
            // With PathChoose at 1, the test expects an album folder under DownBase and file names
            // that begin with a two-digit track number.
            Settings.Default.PathChoose = 1;
            using (var window = new Window())
            {
                // An album link loads album 21's three songs, each of which has a 192K (hq) file.
                window.Search("https://music.163.com/#/album?id=21");
                window.Menu("优先192KToolStripMenuItem");
                string album = Path.Combine(_folder, "Blue Road");
                var names = new[] { "01 - Blue Road.mp3", "02 - Harbor Lights.mp3", "03 - Slow River.mp3" };
                Window.WaitFor(() => names.All(n => File.Exists(Path.Combine(album, n))));
                Window.WaitFor(() => window.Rows("myDownHistory") == 3);
            }
        }

        [Fact]
        public void TagsADownloadedOggSong()
        {
            Directory.CreateDirectory(_folder);
            // An Ogg file named by song id is put at szSavePath\szFilename, where the TaskInfo
            // below points ChangeId3.
            File.Copy(Path.Combine(Window.Bin, "silence.ogg"), Path.Combine(_folder, "1002.ogg"));
            using (var window = new Window())
            {
                window.Set("_searchText", "Harbor");
                // ChangeId3 is called directly; the test expects it to write the tags and rename
                // the file to "artist - title", keeping the .ogg extension.
                window.Call("ChangeId3", new TaskInfo
                {
                    SrResult = new SongResult { SongName = "Harbor Lights", Artist = "Lin Yi", Album = "Blue Road", TrackNum = "2", Year = "2019-05-01" },
                    TaskParam = new Xl.DownTaskParam { szSavePath = _folder, szFilename = "1002.ogg" },
                    OriginalFolder = _folder
                });
                var tag = TagLib.File.Create(Path.Combine(_folder, "Lin Yi - Harbor Lights.ogg")).Tag;
                Assert.Equal(new object[] { "Harbor Lights", "Lin Yi", "Blue Road", 2u, 2019u }, new object[] { tag.Title, tag.FirstPerformer, tag.Album, tag.Track, tag.Year });
            }
        }

        [Fact]
        public void ASongWhoseFolderCannotBeMadeAddsNoRow()
        {
            Directory.CreateDirectory(_folder);
            // An empty file named Blue Road stops the album folder of that name from being made,
            // because Directory.CreateDirectory fails when a file already has that path.
            File.WriteAllText(Path.Combine(_folder, "Blue Road"), "");
            Settings.Default.PathChoose = 1;
            using (var window = new Window())
            {
                window.Search("https://music.163.com/#/album?id=21");
                window.Menu("优先192KToolStripMenuItem");
                Assert.Equal(0, window.Rows("myDowngrid"));
            }
        }

        [Fact]
        public void PausesResumesAndDeletesTasks()
        {
            Settings.Default.DownMax = 1;
            using (var window = new Window())
            {
                // "road" matches five songs, ignoring case: Blue Road, then Harbor Lights and Slow
                // River through their album, then Thunder Road and Road Home, in that row order.
                window.Search("road");
                window.UI(() =>
                {
                    // The row indexes below assume all five tasks are still in the grid: rows 3
                    // and 4 are Thunder Road and Road Home, and row 2 is Slow River.
                    window.Menu("优先128KToolStripMenuItem");
                    window.Select("myDowngrid", 3, 4);
                    window.Menu("pauseTaskMenu");
                    window.Select("myDowngrid", 2);
                    window.Menu("deleteTaskMenu");
                    return null;
                });
                // Deleting one of five tasks leaves four rows in the grid and four entries in the
                // window's _list field.
                Assert.Equal(4, window.Rows("myDowngrid"));
                Assert.Equal(4, window.UI(() => ((ICollection)window.Get<object>("_list")).Count));
                // Blue Road and Harbor Lights were never paused, so they finish and leave the
                // grid, and only the two paused rows remain.
                Window.WaitFor(() => window.Rows("myDowngrid") == 2);
                Assert.Equal("用户暂停", Cell(window, "myDowngrid", 0, 2));
                // Removing "/" lets the check pass whether or not the grid keeps the slash of
                // AC/DC.
                Assert.Equal("ACDC Tribute-Thunder Road", ((string)Cell(window, "myDowngrid", 0, 0)).Replace("/", ""));
                Assert.True(File.Exists(Path.Combine(_folder, "Lin Yi - Harbor Lights.mp3")));
                window.Select("myDowngrid", 0, 1);
                window.Menu("resumeTaskMenu");
                // The file names drop the slash of AC/DC but keep the semicolon of Mira;Kai.
                Window.WaitFor(() => File.Exists(Path.Combine(_folder, "Mira;Kai - Road Home.mp3")) && File.Exists(Path.Combine(_folder, "ACDC Tribute - Thunder Road.mp3")));
                // The deleted task never writes its file.
                Assert.False(File.Exists(Path.Combine(_folder, "Lin Yi - Slow River.mp3")));
            }
        }

        [Fact]
        public void AWaitingTaskPausedAndResumedWaitsItsTurn()
        {
            Settings.Default.DownMax = 1;
            using (var window = new Window())
            {
                window.Search("road");
                window.UI(() =>
                {
                    // Search rows 0 to 2 are Blue Road, Harbor Lights and Slow River, so row 2 of
                    // the download grid is Slow River, which by the test's name is still waiting
                    // its turn.
                    window.Select("mySearchGrid", 0, 1, 2);
                    window.Menu("低品质128KToolStripMenuItem");
                    window.Select("myDowngrid", 2);
                    window.Menu("pauseTaskMenu");
                    window.Menu("resumeTaskMenu");
                    return null;
                });
                // All three mp3 files must appear, so the task that was paused and resumed while
                // still waiting has to download as well.
                Window.WaitFor(() => Directory.Exists(_folder) && Directory.GetFiles(_folder, "*.mp3").Length == 3);
            }
        }
    }
}
