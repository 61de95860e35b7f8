/*
 * Checks the window's rules that turn text and song data into lyric lines, file names, folders,
 * download links and link parameters. Private methods are called by name on a live window.
 * _searchText is set first because these rules read it to tell a keyword from a pasted link. Song
 * builds one fully filled SongResult, so each expected string can be traced back to its fields.
 */
using DSkin.Controls;
using MiviVio.Music;
using MiviVio.Properties;
using Xunit;

namespace MiviVio.Tests
{
    public class RuleTests
    {
        public RuleTests()
        {
            Window.Fresh();
        }

        [Fact]
        public void LyricLinesAreOrderedByTimeOncePerTag()
        {
            // The metadata tag and the untagged line are dropped and text is trimmed. The line
            // with two time tags gives one entry per tag.
            var lyric = new Lyric("[ti:Song]\n[00:03.50][01:00]chorus\r\n[00:01.25] first \nno tag\n[00:02]second");
            Assert.Equal(new[] { "first", "second", "chorus", "chorus" }, lyric.LyricTextLine);
            // Times are in seconds: 00:03.50 is 3.5 and 01:00 is 60. A tag without a fraction
            // parses too, and after sorting both lists stay aligned by index.
            Assert.Equal(new[] { 1.25, 2, 3.5, 60 }, lyric.LyricTimeLine);
        }

        static SongResult Song()
        {
            // Name, artist and album hold slashes and a colon, which the naming tests expect to be
            // removed.
            return new SongResult { SongId = "7", SongName = "Back/Forth", Artist = "AC/DC", Album = "Live: 1", TrackNum = "3", Year = "2019-05-01", Disc = "2", LqUrl = "http://l/lq.mp3", HqUrl = "http://l/hq.mp3" };
        }

        [Fact]
        public void NamesFilesByTheChosenPattern()
        {
            using (var window = new Window())
            {
                window.Set("_searchText", "back");
                // A plain keyword gives artist, dash, song, with the slashes removed and the
                // extension taken from the second argument.
                Assert.Equal("ACDC - BackForth.mp3", window.Call("GetSongName", Song(), "7.mp3"));
                // An album link names files by track; a missing track leaves no dangling dash.
                window.Set("_searchText", "https://music.163.com/#/album?id=21");
                // Track 3 is padded to two digits, and the extension follows the file name that is
                // passed in.
                Assert.Equal("03 - BackForth.flac", window.Call("GetSongName", Song(), "7.flac"));
                Assert.Equal("BackForth.mp3", window.Call("GetSongName", new SongResult { SongName = "Back/Forth" }, "x.mp3"));
                window.UI(() =>
                {
                    window.Get<DSkinRadioButton>("rdbNameUser").Checked = true;
                    window.Get<DSkinTextBox>("txtNameType").Text = "%ALBUM% %INDEX%";
                    return null;
                });
                // %ALBUM% becomes the album without its colon, and %INDEX% becomes the padded
                // track.
                Assert.Equal("Live 1 03.mp3", window.Call("GetSongName", Song(), "7.mp3"));
            }
        }

        [Fact]
        public void FilesSongsInTheChosenFolder()
        {
            using (var window = new Window())
            {
                window.UI(() =>
                {
                    window.Get<DSkinTextBox>("txtDownBase").Text = "/music";
                    window.Get<DSkinTextBox>("txtPathType").Text = "%ARTIST%/%YEAR% %DISC%/%COMP%";
                    window.Get<DSkinRadioButton>("rdbDownUser").Checked = true;
                    return null;
                });
                // The year is cut to 2019 and the disc becomes CD2; %COMP% gives nothing for this
                // song, which leaves the trailing slash.
                Assert.Equal("/music/ACDC/2019 CD2/", window.Call("GetDownPath", Song()));
                window.UI(() => window.Get<DSkinRadioButton>("rdbDownAuto").Checked = true);
                window.Set("_searchText", "back");
                // In automatic mode, a keyword search files songs into the base folder itself.
                Assert.Equal("/music", window.Call("GetDownPath", Song()));
                // A slash or colon in a name, or a missing name, leaves no illegal folder.
                window.Set("_searchText", "https://music.163.com/#/album?id=21");
                Assert.Equal("/music/Live 1", window.Call("GetDownPath", Song()));
                Assert.Equal("/music", window.Call("GetDownPath", new SongResult()));
                window.Set("_searchText", "https://music.163.com/#/artist?id=11");
                Assert.Equal("/music/Lin Yi", window.Call("GetDownPath", new SongResult { Artist = "Lin Yi" }));
                window.Set("_searchText", "https://music.163.com/#/playlist?id=31");
                // Only the fixed prefix of the playlist folder name is checked.
                Assert.StartsWith("/music/默认精选集", (string)window.Call("GetDownPath", Song()));
            }
        }

        [Fact]
        public void LinksFallBackToLowerQualities()
        {
            using (var window = new Window())
            {
                var song = Song();
                // With no better link set, flac and allsq both fall back to HqUrl.
                Assert.Equal(song.HqUrl, window.Call("GetSongUrl", song, "flac"));
                Assert.Equal(song.HqUrl, window.Call("GetSongUrl", song, "allsq"));
                Assert.Equal(song.LqUrl, window.Call("GetSongUrl", song, "lq"));
                song.AacUrl = "http://l/a.ape";
                Assert.Equal(song.AacUrl, window.Call("GetSongUrl", song, "ape"));
                window.UI(() => window.Get<DSkinRadioButton>("rdbDown128").Checked = true);
                // With the 128 download choice checked, quick gives LqUrl.
                Assert.Equal(song.LqUrl, window.Call("GetSongUrl", song, "quick"));
            }
        }

        [Fact]
        public void ReadsTheSourceKindAndIdOfALink()
        {
            using (var window = new Window())
            {
                var links = new[]
                {
                    new[] { "http://www.xiami.com/album/12345?artist=1", "xm", "12345", "album" },
                    new[] { "https://music.163.com/#/playlist?id=31", "wy", "31", "collect" },
                    new[] { "https://www.ximalaya.com/sound/1002", "xmly", "1002", "song" },
                    new[] { "https://example.org/song/1", "", "", "" },
                };
                foreach (string[] link in links)
                {
                    window.Set("_searchText", link[0]);
                    // Reflection writes the method's three by-reference parameters back into this
                    // array, in the order source, id, kind.
                    var args = new object[3];
                    window.Call("GetSearchParams", args);
                    // An unrecognised site leaves all three as empty strings.
                    Assert.Equal(new object[] { link[1], link[2], link[3] }, args);
                }
            }
        }
    }
}
