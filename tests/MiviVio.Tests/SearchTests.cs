/*
 * Checks searches made from the search box and from the result menus, against the local server.
 * The listed songs are read from the window's _srList and the grid rows. Search and Searching wait
 * until the list object is replaced and the box is enabled again, so each assertion sees a
 * finished search.
 */
using System.Linq;
using System.Windows.Forms;
using DSkin.Controls;
using MiviVio.Properties;
using Xunit;

namespace MiviVio.Tests
{
    public class SearchTests
    {
        public SearchTests()
        {
            Window.Fresh();
        }

        [Fact]
        public void SearchesAKeywordOnTheSourceChosenFromTheMenu()
        {
            using (var window = new Window())
            {
                // Picking the source menu item changes the shown source name and the Type carried
                // by every result.
                window.Raise("musicMenu", "OnItemClicked", new ToolStripItemClickedEventArgs(window.Get<ToolStripItem>("toolMenuQq")));
                Assert.Equal("QQ音乐", window.Get<DSkinLabel>("labSelect").Text);
                window.Search("road");
                Assert.Equal(new[] { "Blue Road", "Harbor Lights", "Slow River", "Thunder Road", "Road Home" }, window.Songs.Select(s => s.SongName));
                Assert.All(window.Songs, s => Assert.Equal("qq", s.Type));
                Assert.Equal(5, window.Rows("mySearchGrid"));
                // Column 1 of a row holds the artist.
                Assert.Equal("Lin Yi", window.UI(() => window.Get<DataGridView>("mySearchGrid").Rows[0].Cells[1].Value));
            }
        }

        [Fact]
        public void ListsThePastedLinksAlbum()
        {
            using (var window = new Window())
            {
                // A pasted album link lists that album in track order rather than searching for
                // the text.
                window.Search("https://music.163.com/#/album?id=21");
                Assert.Equal(new[] { "1", "2", "3" }, window.Songs.Select(s => s.TrackNum));
                Assert.All(window.Songs, s => Assert.Equal("Blue Road", s.Album));
                Assert.Equal(3, window.Rows("mySearchGrid"));
            }
        }

        [Fact]
        public void TurnsPagesOfTheResults()
        {
            using (var window = new Window())
            {
                // A single space matches every song, and the first page holds ten rows.
                window.Search(" ");
                Assert.Equal(10, window.Rows("mySearchGrid"));
                // There is no page before the first.
                window.Menu("prevPageMenuItem");
                // The page index starts at 1 and does not go below it.
                Assert.Equal(1, window.Get<int>("_pageIndex"));
                window.Searching(() => window.Menu("nextPageMenuItem"));
                // The second page holds the two songs left after the first ten.
                Assert.Equal(new[] { "Echo Valley", "Road Home" }, window.Songs.Select(s => s.SongName));
                window.Searching(() => window.Menu("prevPageMenuItem"));
                Assert.Equal("Blue Road", window.Songs[0].SongName);
                Assert.Equal(10, window.Rows("mySearchGrid"));
            }
        }

        [Fact]
        public void SearchesTheArtistOrAlbumOfTheSelectedSong()
        {
            using (var window = new Window())
            {
                window.Search("夜空");
                // The artist and album items act on the selected row, so row 0 is selected first.
                window.Select("mySearchGrid", 0);
                window.Searching(() => window.Menu("searchArtistMenuItem"));
                Assert.Equal(new[] { "星河", "夜空", "Blue Sky 蓝天" }, window.Songs.Select(s => s.SongName));
                window.Search("Echo");
                window.Select("mySearchGrid", 0);
                window.Searching(() => window.Menu("searchAlbumMenuItem"));
                Assert.Equal(new[] { "Two Voices", "Echo Valley", "Road Home" }, window.Songs.Select(s => s.SongName));
                Assert.Equal(3, window.Rows("mySearchGrid"));
            }
        }
    }
}
