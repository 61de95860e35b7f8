/*
 * Lists search results, changes the play mode display, copies song links and queues downloads,
 * then renames, tags and files each downloaded song. Context-menu handlers read the first cell of
 * a grid row as a 1-based index into _srList, then copy a link, run Search again for a page, artist
 * or album, or pass songs to AddDownTask. AddDownTask sets each download to save under the
 * ErrorSongs folder, adds a row to myDowngrid and a TaskInfo to _list, and starts timerDown. Each
 * tick starts queued tasks up to txtDownMax, updates rows from task status and hands finished
 * tasks to ChangeId3 on the thread pool. ChangeId3 moves the file into the folder from
 * GetDownPath, under the name from GetSongName, and writes tags, cover and lyrics. Row i of
 * myDowngrid stands for _list[i], and _downNum counts started tasks, so all three must change
 * together.
 */
using DSkin.DirectUI;
using DSkin.Forms;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using TagLib;
using TagLib.Id3v2;
using File = System.IO.File;
using Picture = TagLib.Picture;

namespace MiviVio
{
    public partial class MainFrm : DSkinForm
    {
        /// <summary>
        /// 初始化播放模式状态信息
        /// </summary>
        private void InitPlayMode()
        {
            // A _playMode of 1 means random and 2 means single-song loop; any other value falls to
            // sequential. Each pressed image shows the hover image of the next mode in the cycle 1
            // → 2 → other → 1.
            if (_playMode == 1)
            {
                labPlayMode.Text = @"随机播放";
                btnChangeMode.NormalImage = Properties.Resources.suiji;
                btnChangeMode.HoverImage = Properties.Resources.suijihover;
                btnChangeMode.PressedImage = Properties.Resources.xunhuanhover;
            }
            else if (_playMode == 2)
            {
                labPlayMode.Text = @"单曲循环";
                btnChangeMode.NormalImage = Properties.Resources.xunhuan;
                btnChangeMode.HoverImage = Properties.Resources.xunhuanhover;
                btnChangeMode.PressedImage = Properties.Resources.shunxunhover;
            }
            else
            {
                labPlayMode.Text = @"顺序播放";
                btnChangeMode.NormalImage = Properties.Resources.shunxu;
                btnChangeMode.HoverImage = Properties.Resources.shunxunhover;
                btnChangeMode.PressedImage = Properties.Resources.suijihover;
            }
        }

        /// <summary>
        /// 点击专辑图片
        /// </summary>
        private void picSong_Click(object sender, EventArgs e)
        {
            // Runs only when the list has items, the entry at _currentPlayIndex is not null and it
            // has a picture URL.
            if (_srList.Count > 0 && _srList[_currentPlayIndex] != null && !string.IsNullOrEmpty(_srList[_currentPlayIndex].PicUrl))
            {
                try
                {
                    // Opens the picture URL with the browser path from CommonHelper; if that start
                    // throws, the catch below tries iexplore.exe instead.
                    Process.Start(Music.CommonHelper.GetDefaultWebBrowserFilePath(), _srList[_currentPlayIndex].PicUrl);
                }
                catch (Exception)
                {
                    Process.Start("iexplore.exe", _srList[_currentPlayIndex].PicUrl);
                }
            }
        }

        /// <summary>
        /// 点击歌曲名称
        /// </summary>
        private void labSongName_MouseClick(object sender, DuiMouseEventArgs e)
        {
            // Copies the shown song title as it is displayed.
            Clipboard.SetText(labSongName.Text);
        }

        /// <summary>
        /// 关闭系统要保持的设置项
        /// </summary>
        private void MainFrm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Writes every download, naming, proxy, quality, search and lyric option into the
            // settings object when the form closes.
            Properties.Settings.Default.DownBase = txtDownBase.Text;
            Properties.Settings.Default.DownInfo = chbDownInfo.Checked;
            Properties.Settings.Default.DownLrc = chbDownLrc.Checked;
            Properties.Settings.Default.DownMax = (int)txtDownMax.Value;
            Properties.Settings.Default.DownPic = chbDownPic.Checked;
            Properties.Settings.Default.LastVolume = _currentVolume;
            // NameChoose is 1 for the user naming pattern and 0 otherwise, which is the automatic
            // naming GetSongName uses.
            Properties.Settings.Default.NameChoose = rdbNameUser.Checked ? 1 : 0;
            Properties.Settings.Default.NameType = txtNameType.Text.Trim();
            // PathChoose is 0 for the base folder, 1 for automatic folders and 2 for the user path
            // pattern, matching the three branches in GetDownPath.
            Properties.Settings.Default.PathChoose = rdbDownBase.Checked ? 0 : rdbDownAuto.Checked ? 1 : 2;
            Properties.Settings.Default.PathType = txtPathType.Text.Trim();
            Properties.Settings.Default.UseProxy = chbProxy.Checked;
            Properties.Settings.Default.ProxyIp = txtIp.Text.Trim();
            Properties.Settings.Default.ProxyPort = txtPort.Text.Trim();
            Properties.Settings.Default.ProxyName = txtUserName.Text.Trim();
            Properties.Settings.Default.ProxyPwd = txtPwd.Text.Trim();
            Properties.Settings.Default.UserSign = txtSignStr.Text.Trim();
            // Quality codes: 0 for 128, 1 for 192, 2 for 320, and 3 when none of those three
            // buttons is checked.
            Properties.Settings.Default.DownQuality = rdbDown128.Checked ? 0 : rdbDown192.Checked ? 1 : rdbDown320.Checked ? 2 : 3;
            Properties.Settings.Default.ListenQuality = rdbListen128.Checked ? 0 : rdbListen192.Checked ? 1 : rdbListen320.Checked ? 2 : 3;
            Properties.Settings.Default.SearchType = _type;
            Properties.Settings.Default.CopySetting = chbCopy.Checked;
            Properties.Settings.Default.UpdateSetting = chbUpdate.Checked;
            Properties.Settings.Default.EnableLrc = chbEnableLrc.Checked;
            Properties.Settings.Default.LrcSpeed = (int)txtLrcNum.Value;
            Properties.Settings.Default.LrcAuto = chbLrcAuto.Checked;
            Properties.Settings.Default.LrcTime = (float)txtLrcTime.Value;
            // Without Save the values above stay in memory only and are gone at the next start.
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// 列表上点击右键
        /// </summary>
        private void mySearchGrid_MouseDown(object sender, MouseEventArgs e)
        {
            // Only a right click opens the menu, at the cursor point relative to the grid.
            if (e.Button == MouseButtons.Right)
            {
                gridMenu.Show(mySearchGrid, e.X, e.Y);
            }
        }

        /// <summary>
        /// 搜索上一页
        /// </summary>
        private void prevPageMenuItem_Click(object sender, EventArgs e)
        {
            // Page 1 is the lowest page; the handler does nothing there.
            if (_pageIndex <= 1)
            {
                return;
            }

            _pageIndex--;
            // A channel URL carries its page in the query, so it is rebuilt from the digits after
            // "channel/". For example ".../channel/123?&page=3" on page 3 becomes
            // ".../channel/123?&page=2". Other search text is reused unchanged.
            if (_searchText.Contains(".app-echo.com/channel"))
            {
                _searchText = "http://www.app-echo.com/channel/" + Regex.Match(_searchText, @"(?<=channel/)\d+").Value + "?&page=" + _pageIndex;
            }
            Search();
        }

        private void nextPageMenuItem_Click(object sender, EventArgs e)
        {
            // A failed search leaves _srList null.
            if (_srList == null || _srList.Count < 0)
            {
                return;
            }

            // There is no upper limit; the page number grows on every click.
            _pageIndex++;
            if (_searchText.Contains(".app-echo.com/channel"))
            {
                _searchText = "http://www.app-echo.com/channel/" + Regex.Match(_searchText, @"(?<=channel/)\d+").Value + "?&page=" + _pageIndex;
            }
            Search();
        }

        /// <summary>
        /// 拷贝属性，显示将要被拷贝的对象和对应的文本内容
        /// </summary>
        private void copyNameMenuItem_Click(object sender, EventArgs e)
        {
            // The Tag of the clicked menu item chooses which field of the song is copied.
            ToolStripMenuItem toolStripMenuItem = (ToolStripMenuItem)sender;
            // The no-results row stands for no song.
            if (_srList == null || _srList.Count <= 0)
            {
                return;
            }
            // The first cell holds a 1-based row number, so a row showing 5 maps to _srList[4].
            // Only the first selected row is used.
            int index = Convert.ToInt32(mySearchGrid.SelectedRows[0].Cells[0].Value) - 1;
            Music.SongResult srResult = _srList[index];
            if (srResult == null)
            {
                return;
            }
            string val;
            // Any Tag not listed below falls to CopyUrl.
            switch (toolStripMenuItem.Tag.ToString())
            {
                case "copyName":
                    val = srResult.Artist + " - " + srResult.SongName;
                    break;
                case "copyFlac":
                    val = srResult.FlacUrl;
                    break;
                case "copyApe":
                    val = srResult.AacUrl;
                    break;
                case "copySq":
                    val = srResult.SqUrl;
                    break;
                case "copyHq":
                    val = srResult.HqUrl;
                    break;
                case "copyLq":
                    val = srResult.LqUrl;
                    break;
                case "copyPic":
                    val = srResult.PicUrl;
                    break;
                case "copyLrc":
                    val = srResult.LrcUrl;
                    break;
                case "copyFlv":
                    val = srResult.MvUrl;
                    break;
                case "copyMp4":
                    val = srResult.VideoUrl;
                    break;
                default:
                    val = srResult.CopyUrl;
                    break;
            }
            // An empty field shows a message instead of reaching the clipboard.
            if (string.IsNullOrEmpty(val))
            {
                MessageBox.Show("地址不存在");
                return;
            }

            Clipboard.SetText(val);
        }

        /// <summary>
        /// 添加下载任务
        /// </summary>
        private void addDownTaskMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;
            // The no-results row stands for no song.
            if (_srList == null || _srList.Count <= 0)
            {
                return;
            }
            // Tags that start with "all" queue every grid row; any other tag queues only the
            // selected rows. The full tag goes on to AddDownTask as the quality type.
            if (menuItem.Tag.ToString().StartsWith("all", StringComparison.Ordinal))
            {
                foreach (DataGridViewRow row in mySearchGrid.Rows)
                {
                    int downIndex = Convert.ToInt32(row.Cells[0].Value) - 1;
                    // When a row's Type is bdy, yyt or xly, the handler returns, so that row and
                    // every row after it in the loop are not queued.
                    if (_srList[downIndex].Type == "bdy" || _srList[downIndex].Type == "yyt" || _srList[downIndex].Type == "xly")
                        return;
                    // A failed row is logged with its 0-based index and song name, and the loop
                    // goes on.
                    if (!AddDownTask(_srList[downIndex], menuItem.Tag.ToString()))
                        AddLog("第" + downIndex + "号添加任务失败：" + _srList[downIndex].SongName);
                }
            }
            else
            {
                foreach (DataGridViewRow row in mySearchGrid.SelectedRows)
                {
                    int downIndex = Convert.ToInt32(row.Cells[0].Value) - 1;
                    if (_srList[downIndex].Type == "bdy" || _srList[downIndex].Type == "yyt" || _srList[downIndex].Type == "xly")
                        return;
                    if (!AddDownTask(_srList[downIndex], menuItem.Tag.ToString()))
                        AddLog("第" + downIndex + "号添加任务失败：" + _srList[downIndex].SongName);
                }
            }
        }

        /// <summary>
        /// 搜索此歌手 
        /// </summary>
        private void searchArtistMenuItem_Click(object sender, EventArgs e)
        {
            // The no-results row stands for no song.
            if (_srList == null || _srList.Count <= 0)
            {
                return;
            }
            int index = Convert.ToInt32(mySearchGrid.SelectedRows[0].Cells[0].Value) - 1;
            Music.SongResult srResult = _srList[index];
            if (srResult == null)
            {
                return;
            }
            // Plain-text search on the artist name; echo songs use a user URL built from the
            // Artist field instead.
            _searchText = srResult.Artist;
            if (srResult.Type == "echo")
            {
                _searchText = "http://www.app-echo.com/user/" + srResult.Artist;
            }
            Search();
        }

        private void searchAlbumMenuItem_Click(object sender, EventArgs e)
        {
            // The no-results row stands for no song.
            if (_srList == null || _srList.Count <= 0)
            {
                return;
            }
            int index = Convert.ToInt32(mySearchGrid.SelectedRows[0].Cells[0].Value) - 1;
            Music.SongResult srResult = _srList[index];
            // A null result, an empty AlbumId or the id "0" means there is no album to open.
            if (string.IsNullOrEmpty(srResult?.AlbumId)
                || srResult.AlbumId == "0")
            {
                return;
            }
            // Echo albums go through a channel URL and Search, so the page menu items can page
            // through them.
            if (srResult.Type == "echo")
            {
                _searchText = "http://www.app-echo.com/channel/" + srResult.AlbumId;
                Search();
                return;
            }
            // Other sources load the album on a thread pool thread. A null or empty result keeps
            // the current list.
            ThreadPool.QueueUserWorkItem(delegate
            {
                List<Music.SongResult> list = Music.SearchAction.Search(srResult.AlbumId, srResult.Type, "album");
                if (list == null || list.Count <= 0)
                {
                    return;
                }

                // _searchText is not changed here, so GetDownPath and GetSongName still base
                // automatic naming on the previous search text.
                _srList = list;
                LoadResultsToDgv();
            });
        }

        /// <summary>添加下载任务
        /// </summary>
        private bool AddDownTask(Music.SongResult srResult, string type)
        {
            try
            {
                // GetSongUrl picks the URL for the requested quality. An empty URL means that
                // quality is missing, and nothing is added.
                string szTaskUrl = GetSongUrl(srResult, type);
                if (string.IsNullOrEmpty(szTaskUrl))
                {
                    return false;
                }
                // The final folder is created now, but the file is first saved under ErrorSongs in
                // the startup folder. ChangeId3 moves it into OriginalFolder after it finishes.
                string fileDir = GetDownPath(srResult);
                DirectoryInfo fileInfo = !Directory.Exists(fileDir) ? Directory.CreateDirectory(fileDir) : new DirectoryInfo(fileDir);
                Xl.DownTaskParam taskParam = new Xl.DownTaskParam
                {
                    szTaskUrl = szTaskUrl,
                    szSavePath = Path.Combine(Application.StartupPath, "ErrorSongs")
                };
                // The temporary name is the SongId, or the SongName when SongId is empty, without
                // illegal characters, plus an extension taken from the URL. For example SongId
                // "12345" and a URL containing "flac" give "12345.flac".
                taskParam.szFilename = ToFileName(string.IsNullOrEmpty(srResult.SongId) ? srResult.SongName : srResult.SongId) + GetFormatType(taskParam.szTaskUrl);
                // The handle is kept in TaskInfo; timerDown_Tick is where Xl.XL_StartTask is
                // called on it.
                IntPtr taskIntPtr = Xl.XL_CreateTask(taskParam);
                TaskInfo taskInfo = new TaskInfo
                {
                    DwDownTaskInfo = new Xl.DownTaskInfo(),
                    SrResult = srResult,
                    TaskParam = taskParam,
                    TaskIntPtr = taskIntPtr,
                    OriginalFolder = fileInfo.FullName,
                    UserPause = false
                };
                // The row is added with the TaskInfo, once nothing can fail, so the new row and
                // the new _list entry share the same index.
                myDowngrid.Rows.Add(srResult.Artist + "-" + srResult.SongName, "0 KB/s", "排队中");
                _list.Add(taskInfo);
                // The timer may have stopped when the queue ran empty, so each new task restarts
                // it.
                if (!timerDown.Enabled)
                {
                    timerDown.Start();
                }
                return true;
            }
            catch (Exception e)
            {
                // Any exception while queueing is logged and reported as false to the caller.
                AddLog(e.ToString());
                return false;
            }
        }

        /// <summary>
        /// 将远程名称转换为单级目录名
        /// </summary>
        private static string ToPathSegment(string value)
        {
            // Slashes, backslashes and colons are removed, so "AC/DC" becomes "ACDC" in every
            // folder mode. Null becomes an empty string.
            string segment = (value ?? "").Replace("/", "").Replace("\\", "").Replace(":", "");
            // A name made only of dots and spaces has its dots turned to underscores, so ".."
            // becomes "__" and cannot refer to a parent folder. An empty string stays empty.
            return segment.Trim('.', ' ').Length == 0 ? segment.Replace('.', '_') : segment;
        }

        /// <summary>
        /// 去除文件名中的非法字符
        /// </summary>
        private static string ToFileName(string value)
        {
            // Null becomes an empty string. The characters ? : * " < > | \ / are removed, so
            // "A/B?.jpg" becomes "AB.jpg".
            return Regex.Replace(value ?? "", @"[?:*""<>|\\/]", "");
        }

        /// <summary>
        /// 根据下载路径后缀获取音质文件后缀名
        /// </summary>
        private string GetFormatType(string szTaskUrl)
        {
            // Checks flac, aac, ape and ogg in that order, case-insensitively, anywhere in the
            // URL, and the first match wins. A URL containing both "flac" and "ogg" gives ".flac",
            // and a URL with none of them gives ".mp3".
            if (szTaskUrl.ToLower().Contains("flac"))
            {
                return ".flac";
            }
            if (szTaskUrl.ToLower().Contains("aac"))
            {
                return ".aac";
            }
            if (szTaskUrl.ToLower().Contains("ape"))
            {
                return ".ape";
            }
            if (szTaskUrl.ToLower().Contains("ogg"))
            {
                return ".ogg";
            }
            return ".mp3";
        }

        /// <summary>
        /// 获取歌曲名称
        /// </summary>
        private string GetSongName(Music.SongResult srResult, string fileName)
        {
            // The user pattern applies unless automatic naming is checked.
            string nameType = txtNameType.Text.Trim();
            if (rdbNameAuto.Checked)
            {
                // With automatic naming, a URL search for an album, singer or artist names files
                // by track index. Any other URL or plain-text search names them by artist.
                if (_searchText.Contains("http"))
                {
                    if (_searchText.Contains("album"))
                    {
                        nameType = "%INDEX% - %NAME%";
                    }
                    else if (_searchText.Contains("singer") || _searchText.Contains("artist"))
                    {
                        nameType = "%INDEX% - %NAME%";
                    }
                    else
                    {
                        nameType = "%ARTIST% - %NAME%";
                    }
                }
                else
                {
                    nameType = "%ARTIST% - %NAME%";
                }
            }

            if (nameType.Contains("%ARTIST%"))
            {
                // Slashes become "|" here and are removed by the regex on the return line, so
                // "AC/DC" ends up as "ACDC".
                nameType = nameType.Replace("%ARTIST%", string.IsNullOrEmpty(srResult.Artist) ? "" : srResult.Artist.Replace("/", "|"));
            }
            if (nameType.Contains("%INDEX%"))
            {
                // The track number is padded to two digits, so "3" becomes "03".
                nameType = nameType.Replace("%INDEX%", string.IsNullOrEmpty(srResult.TrackNum) ? "" : srResult.TrackNum.PadLeft(2, '0'));
            }
            if (nameType.Contains("%NAME%"))
            {
                nameType = nameType.Replace("%NAME%", string.IsNullOrEmpty(srResult.SongName) ? "" : srResult.SongName.Replace("/", "|"));
            }
            if (nameType.Contains("%ALBUM%"))
            {
                nameType = nameType.Replace("%ALBUM%", string.IsNullOrEmpty(srResult.Album) ? "" : srResult.Album.Replace("/", "|"));
            }
            // Removes ? : * " < > | and / from the pattern, then appends the extension from the
            // last dot of fileName. That dot is always present because AddDownTask appends an
            // extension. Spaces and hyphens are trimmed at both ends, so "%INDEX% - %NAME%" with
            // no TrackNum gives " - Song.mp3", which becomes "Song.mp3".
            return (Regex.Replace(nameType, @"[?:*""<>|\/]", "") + fileName.Substring(fileName.LastIndexOf(".", StringComparison.Ordinal))).Trim(' ', '-');
        }

        /// <summary>
        /// 获取下载目录
        /// </summary>
        private string GetDownPath(Music.SongResult srResult)
        {
            // The text "程序根目录" in the base path stands for the application startup folder.
            string downPath = txtDownBase.Text.Trim().Replace("程序根目录", Application.StartupPath);
            string downPathType = txtPathType.Text.Trim();
            if (rdbDownBase.Checked)
            {
                return downPath;
            }

            // Automatic mode picks a subfolder from words in a URL search, tested in order album,
            // singer or artist, then collect, playlist, songlist or taoge. A URL holding both
            // "album" and "playlist" goes to the album folder. A plain-text search saves to the
            // base folder.
            if (rdbDownAuto.Checked)
            {
                if (_searchText.Contains("http"))
                {
                    if (_searchText.Contains("album"))
                    {
                        return Path.Combine(downPath, ToPathSegment(srResult.Album));
                    }
                    else if (_searchText.Contains("singer") || _searchText.Contains("artist"))
                    {
                        return Path.Combine(downPath, ToPathSegment(srResult.Artist));
                    }
                    else if (_searchText.Contains("collect") || _searchText.Contains("playlist") || _searchText.Contains("songlist") || _searchText.Contains("taoge"))
                    {
                        // Without a collection name the folder gets a random number from 0 to 99,
                        // seeded by the current millisecond.
                        return Path.Combine(downPath, string.IsNullOrEmpty(srResult.CollectName) ? ("默认精选集" + new Random(DateTime.Now.Millisecond).Next(0, 100)) : ToPathSegment(srResult.CollectName));
                    }
                    else
                    {
                        return downPath;
                    }
                }
                else
                {
                    return downPath;
                }
            }

            // Pattern mode replaces each token present with the matching song field, or with an
            // empty string when the field is empty.
            if (downPathType.Contains("%ALBUM%"))
            {
                downPathType = downPathType.Replace("%ALBUM%", string.IsNullOrEmpty(srResult.Album) ? "" : ToPathSegment(srResult.Album.Trim()));
            }
            if (downPathType.Contains("%ARTIST%"))
            {
                downPathType = downPathType.Replace("%ARTIST%", string.IsNullOrEmpty(srResult.Artist) ? "" : ToPathSegment(srResult.Artist.Trim()));
            }
            if (downPathType.Contains("%YEAR%"))
            {
                // %YEAR% keeps the first four characters of Year, so "2019-05-01" gives "2019";
                // %DATE% keeps the whole value.
                downPathType = downPathType.Replace("%YEAR%", string.IsNullOrEmpty(srResult.Year) ? "" : ToPathSegment(srResult.Year.Trim().Substring(0, 4)));
            }
            if (downPathType.Contains("%DATE%"))
            {
                downPathType = downPathType.Replace("%DATE%", string.IsNullOrEmpty(srResult.Year) ? "" : ToPathSegment(srResult.Year.Trim()));
            }
            if (downPathType.Contains("%DISC%"))
            {
                // %DISC% gets a "CD" prefix, so disc "1" becomes "CD1".
                downPathType = downPathType.Replace("%DISC%", string.IsNullOrEmpty(srResult.Disc) ? "" : ("CD" + ToPathSegment(srResult.Disc.Trim())));
            }
            if (downPathType.Contains("%COMP%"))
            {
                downPathType = downPathType.Replace("%COMP%", string.IsNullOrEmpty(srResult.Company) ? "" : ToPathSegment(srResult.Company.Trim()));
            }
            downPath = Path.Combine(downPath, downPathType.Trim());
            // Removes ? * " < > | from the combined path, but keeps ":" so a drive like "D:"
            // survives. Base "D:\Music" with pattern "%ARTIST%" and artist "AC/DC" gives
            // "D:\Music\ACDC".
            return Regex.Replace(downPath, @"[?*""<>|]", "");
        }

        /// <summary>
        /// Runs in two passes: first it starts waiting tasks until txtDownMax are counted in
        /// _downNum, then it reads the status of the first entries and updates, retries or removes
        /// their rows.
        /// </summary>
        private void timerDown_Tick(object sender, EventArgs e)
        {
            // With nothing queued the tick returns at once.
            if (_list == null)
            {
                return;
            }
            if (_list.Count <= 0)
            {
                return;
            }

            //  Function:检查下载队列，看是否需要开始下一个任务
            #region
            if (_downNum < (int)txtDownMax.Value && _list.Count > 0)
            {
                // Walks _list from the start and calls Xl.XL_StartTask for each unpaused task
                // whose reported stat is not TscDownload. Each successful start adds 1 to
                // _downNum. With a max of 3 and _downNum at 1, at most two more starts succeed
                // this tick.
                int i;
                for (i = 0; i < _list.Count; i++)
                {
                    if (_downNum >= (int)txtDownMax.Value)
                        break;
                    if (_list.Count <= i)
                        break;
                    if (_list[i].UserPause == false)
                    {
                        // 开启新任务
                        TaskInfo taskInfo = _list[i];
                        IntPtr taskIntPtr = taskInfo.TaskIntPtr;
                        Xl.DownTaskInfo dwDownTaskInfo = taskInfo.DwDownTaskInfo;
                        Xl.XL_QueryTaskInfoEx(taskIntPtr, dwDownTaskInfo);
                        if (dwDownTaskInfo.stat != Xl.DownTaskStatus.TscDownload)
                        {
                            if (Xl.XL_StartTask(_list[i].TaskIntPtr))
                                _downNum++;
                        }
                    }
                }
            }
            // Running plus paused tasks set how many entries the status pass checks. With _downNum
            // 2, one paused task and 5 tasks queued, only the first 3 are checked.
            int downCount = _downNum + _list.Count(t => t.UserPause);
            // When every task is paused, the running count is reset to 0.
            if (_list.Count(t => t.UserPause) == _list.Count)
            {
                _downNum = 0;
            }
            #endregion

            // Function:检查任务状态，进行相应处理
            #region
            for (int i = 0; i < (_list.Count > downCount ? downCount : _list.Count); i++)
            {
                // A negative running count ends the status pass for this tick.
                if (_downNum < 0)
                {
                    break;
                }

                // rowIndex copies i so each delegate below uses this pass's row, since i changes
                // later.
                int rowIndex = i;
                TaskInfo taskInfo = _list[i];
                IntPtr taskIntPtr = taskInfo.TaskIntPtr;
                Xl.DownTaskInfo dwDownTaskInfo = taskInfo.DwDownTaskInfo;
                Xl.XL_QueryTaskInfoEx(taskIntPtr, dwDownTaskInfo);
                switch (dwDownTaskInfo.stat)
                {
                    # region 暂停处理

                    // Paused or stopping tasks keep their row as it is.
                    case Xl.DownTaskStatus.TscPause:
                    case Xl.DownTaskStatus.TscStoppending:
                        break;

                    # endregion

                    #region 错误处理

                    // After a failed download the task is stopped. If the failed URL is not yet
                    // CopyUrl, the old handle is deleted and it is retried once with CopyUrl under
                    // a new handle and the same save path. If CopyUrl was already used, the task,
                    // its temporary file, its row and its entry are removed and the slot is freed.
                    case Xl.DownTaskStatus.TscError:
                        ControlThreadSafe(mySearchGrid, delegate
                         {
                             myDowngrid.Rows[rowIndex].Cells[2].Value = "下载失败";
                             if (Xl.XL_StopTask(taskInfo.TaskIntPtr))
                             {
                                 if (taskInfo.TaskParam.szTaskUrl == taskInfo.SrResult.CopyUrl)
                                 {
                                     Xl.XL_DeleteTask(taskInfo.TaskIntPtr);
                                     Xl.XL_DelTempFile(taskInfo.TaskParam);
                                     myDowngrid.Rows[rowIndex].Cells[2].Value = "已删除";
                                     AddLog(taskInfo.DwDownTaskInfo.fail_code.ToString());
                                     _downNum--;
                                     _list.Remove(taskInfo);
                                     myDowngrid.Rows.RemoveAt(rowIndex);
                                 }
                                 else
                                 {
                                     Xl.XL_DeleteTask(taskInfo.TaskIntPtr);
                                     taskInfo.TaskParam.szTaskUrl = taskInfo.SrResult.CopyUrl;
                                     taskInfo.TaskIntPtr = Xl.XL_CreateTask(taskInfo.TaskParam);
                                     Xl.XL_StartTask(taskInfo.TaskIntPtr);
                                 }
                             }
                         });
                        break;

                    # endregion

                    #region 正在下载处理

                    case Xl.DownTaskStatus.TscDownload:
                        ControlThreadSafe(mySearchGrid, delegate
                        {
                            // Speeds above 1000 KB/s show in MB/s with two decimals. For example
                            // nSpeed 2,097,152 shows "2 MB/s" and 512,000 shows "500 KB/s".
                            if (dwDownTaskInfo.nSpeed / 1024 > 1000)
                            {
                                myDowngrid.Rows[rowIndex].Cells[1].Value = Math.Round(dwDownTaskInfo.nSpeed / 1024.0 / 1024.0, 2) + " MB/s";
                            }
                            else
                            {
                                myDowngrid.Rows[rowIndex].Cells[1].Value = (dwDownTaskInfo.nSpeed / 1024) + " KB/s";
                            }
                            // fPercent is scaled by 100 and truncated, so 0.456 shows "45%".
                            myDowngrid.Rows[rowIndex].Cells[2].Value = (int)(dwDownTaskInfo.fPercent * 100) + "%";
                        });
                        break;

                    #endregion

                    #region 下载完成处理

                    case Xl.DownTaskStatus.TscComplete:
                        // Removing the entry shifts later entries down one place, so the loop
                        // steps back to check the same index again. The decrement frees a slot for
                        // the next start pass. The finished task's handle is deleted.
                        i--;
                        _downNum--;
                        Xl.XL_DeleteTask(taskInfo.TaskIntPtr);
                        ControlThreadSafe(mySearchGrid, delegate
                        {
                            myDowngrid.Rows[rowIndex].Cells[2].Value = "下载完毕";
                            _list.Remove(taskInfo);
                            myDowngrid.Rows.RemoveAt(rowIndex);
                        });

                        // 修改其文件名、添加其属性
                        BeginInvoke(new MethodInvoker(delegate
                        {
                            // BeginInvoke queues the work and the thread pool runs it, so
                            // renaming, tagging and network calls do not block the timer.
                            ThreadPool.QueueUserWorkItem(delegate
                            {
                                ChangeId3(taskInfo);
                                try
                                {
                                    // Deletes the temporary cover that ChangeId3 keeps under the
                                    // SongId name in the song's folder.
                                    File.Delete(Path.Combine(taskInfo.OriginalFolder,
                                        ToFileName(taskInfo.SrResult.SongId + ".jpg")));
                                }
                                catch (Exception ex)
                                {
                                    AddLog(ex.ToString());
                                }
                            });
                        }));
                        break;

                    #endregion

                    case Xl.DownTaskStatus.TscStartpending:
                        ControlThreadSafe(mySearchGrid, delegate
                        {
                            // Shows the "preparing" text while the task waits to begin.
                            myDowngrid.Rows[rowIndex].Cells[2].Value = "准备下载";
                        });
                        break;

                    case Xl.DownTaskStatus.Noitem:
                        // An empty task list resets the count and stops the timer until
                        // AddDownTask starts it again.
                        _downNum = 0;
                        timerDown.Stop();
                        break;
                    default:
                        // Any other status resets the running count, so the next start pass may
                        // start more tasks.
                        _downNum = 0;
                        break;
                }
            }
            #endregion
        }

        /// <summary>
        /// 对下载的源文件修改名称和属性
        /// </summary>
        private void ChangeId3(TaskInfo taskInfo)
        {
            // Every step is inside one try, so an exception is logged and ends the method,
            // skipping the steps after it.
            try
            {
                // The final name comes from the naming pattern and keeps the temporary file's
                // extension.
                string newName = GetSongName(taskInfo.SrResult, taskInfo.TaskParam.szFilename);
                string oldFile = Path.Combine(taskInfo.TaskParam.szSavePath, taskInfo.TaskParam.szFilename);
                string newFile = Path.Combine(taskInfo.OriginalFolder, newName);
                if (File.Exists(newFile))
                {
                    // When the name is taken, four characters of a new GUID are prefixed, for
                    // example "3f9a_Artist - Song.mp3".
                    newFile = Path.Combine(taskInfo.OriginalFolder, Guid.NewGuid().ToString().Substring(0, 4) + "_" + newName);
                }
                File.Move(oldFile, newFile);

                // 向下载记录写入
                ControlThreadSafe(myDownHistory, delegate
                {
                    // The history row is added only after the move has succeeded.
                    myDownHistory.Rows.Add(taskInfo.SrResult.SongName, taskInfo.SrResult.Artist, taskInfo.SrResult.Album, taskInfo.OriginalFolder);
                });

                // 创建tag容器
                TagLib.Id3v2.Tag.DefaultVersion = 3;
                // These TagLib settings are static, so every ID3v2 save in the process is written
                // as version 2.3 with UTF-8 text.
                TagLib.Id3v2.Tag.ForceDefaultVersion = true;
                TagLib.Id3v2.Tag.DefaultEncoding = StringType.UTF8;
                TagLib.File file = TagLib.File.Create(newFile);
                if (file == null)
                {
                    return;
                }

                // The temporary cover is named after the SongId, the same path timerDown_Tick
                // deletes later.
                string fileImgPath = Path.Combine(taskInfo.OriginalFolder, ToFileName(taskInfo.SrResult.SongId + ".jpg"));

                // 根据文件格式，修改不同容器
                // The extension alone tells the format, as the folder or name may hold "ape" too.
                string format = Path.GetExtension(newFile);
                if (format == ".ogg")  //  ogg 歌曲
                {
                    // An Ogg file holds its tags in a Xiph comment.
                    TagLib.Tag tag = file.GetTag(TagTypes.Xiph, true);
                    if (!string.IsNullOrEmpty(taskInfo.SrResult.SongName))
                    {
                        tag.Title = taskInfo.SrResult.SongName;
                    }
                    if (!string.IsNullOrEmpty(taskInfo.SrResult.Artist))
                    {
                        // Artists separated by ';' become separate performers, so "A;B" gives "A"
                        // and "B".
                        tag.Performers = taskInfo.SrResult.Artist.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    }
                    if (!string.IsNullOrEmpty(taskInfo.SrResult.Album))
                    {
                        tag.Album = taskInfo.SrResult.Album;
                    }
                    if (!string.IsNullOrEmpty(taskInfo.SrResult.TrackNum))
                    {
                        // TrackNum must be numeric; otherwise Convert throws and the outer catch
                        // logs it before the file is saved.
                        tag.Track = Convert.ToUInt32(taskInfo.SrResult.TrackNum);
                    }
                    if (!string.IsNullOrEmpty(taskInfo.SrResult.Year))
                    {
                        // Year is cut to its first four characters, so "2019-05-01" gives 2019.
                        tag.Year = Convert.ToUInt32(taskInfo.SrResult.Year.Substring(0, 4));
                    }

                    tag.Comment = "示例电台";
                }
                else
                {
                    TagLib.Tag tag;
                    if (format == ".ape")
                    {
                        tag = file.GetTag(TagTypes.Ape, true);
                    }
                    else if (format == ".flac")
                    {
                        tag = file.GetTag(TagTypes.FlacMetadata, true);
                    }
                    else
                    {
                        // Files that are neither ape nor flac get an ID3v2 tag.
                        tag = file.GetTag(TagTypes.Id3v2, true);
                    }

                    try
                    {
                        // The cover is downloaded only if it is not already on disk. A failed
                        // download is logged and tagging goes on without a picture.
                        if (!string.IsNullOrEmpty(taskInfo.SrResult.PicUrl) && !File.Exists(fileImgPath))
                        {
                            new WebClient().DownloadFile(taskInfo.SrResult.PicUrl, fileImgPath);
                        }
                    }
                    catch (Exception ex)
                    {
                        AddLog(ex.ToString());
                    }
                    if (File.Exists(fileImgPath))
                    {
                        AttachedPictureFrame attachedPictureFrame = new AttachedPictureFrame(new Picture(fileImgPath))
                        {
                            MimeType = "image/jpeg",
                            Description = "cover.jpg",
                            Type = PictureType.FrontCover
                        };
                        // The downloaded image becomes the only picture, a JPEG front cover, and
                        // replaces any pictures already there.
                        tag.Pictures = new IPicture[] { attachedPictureFrame };
                    }
                    if (!string.IsNullOrEmpty(taskInfo.SrResult.SongName))
                    {
                        tag.Title = taskInfo.SrResult.SongName;
                    }
                    if (!string.IsNullOrEmpty(taskInfo.SrResult.Artist))
                    {
                        tag.Performers = taskInfo.SrResult.Artist.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    }
                    if (!string.IsNullOrEmpty(taskInfo.SrResult.Album))
                    {
                        tag.Album = taskInfo.SrResult.Album;
                    }
                    if (!string.IsNullOrEmpty(taskInfo.SrResult.TrackNum))
                    {
                        tag.Track = Convert.ToUInt32(taskInfo.SrResult.TrackNum);
                    }
                    if (!string.IsNullOrEmpty(taskInfo.SrResult.Year))
                    {
                        tag.Year = Convert.ToUInt32(taskInfo.SrResult.Year.Substring(0, 4));
                        if (tag.TagTypes == TagTypes.Id3v2)
                        {
                            // ID3v2 tags also get the whole Year string in a TDAT frame.
                            TextInformationFrame.Get((TagLib.Id3v2.Tag)tag, "TDAT", true).Text = new[] { taskInfo.SrResult.Year };
                        }
                    }
                    tag.Copyright = "示例电台";
                    if (!string.IsNullOrEmpty(taskInfo.SrResult.AlbumArtist))
                    {
                        // When AlbumArtist is present it replaces the performers set from Artist
                        // above.
                        tag.Performers = taskInfo.SrResult.AlbumArtist.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    }

                    if (tag.TagTypes == TagTypes.Id3v2)
                    {
                        // Publisher, language, length and subtitle are written only for ID3v2, as
                        // TPUB, TLAN, TLEN and TIT3 frames.
                        if (!string.IsNullOrEmpty(taskInfo.SrResult.Company))
                        {
                            TextInformationFrame.Get((TagLib.Id3v2.Tag)tag, "TPUB", true).Text = new[] { taskInfo.SrResult.Company };
                        }
                        if (!string.IsNullOrEmpty(taskInfo.SrResult.Language))
                        {
                            TextInformationFrame.Get((TagLib.Id3v2.Tag)tag, "TLAN", true).Text = new[] { taskInfo.SrResult.Language };
                        }
                        if (!string.IsNullOrEmpty(taskInfo.SrResult.Length))
                        {
                            TextInformationFrame.Get((TagLib.Id3v2.Tag)tag, "TLEN", true).Text = new[] { taskInfo.SrResult.Length };
                        }
                        if (!string.IsNullOrEmpty(taskInfo.SrResult.SubTitle))
                        {
                            TextInformationFrame.Get((TagLib.Id3v2.Tag)tag, "TIT3", true).Text = new[] { taskInfo.SrResult.SubTitle };
                        }
                    }

                    if (!string.IsNullOrEmpty(taskInfo.SrResult.LrcUrl))
                    {
                        // A failed lyrics download leaves the tag without lyrics and tagging goes
                        // on.
                        try
                        {
                            WebClient client = new WebClient { Encoding = Encoding.UTF8 };
                            tag.Lyrics = client.DownloadString(taskInfo.SrResult.LrcUrl);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                // Saving writes the tag in every branch, ogg included.
                file.Save();

                // When the option is checked, an album-named cover is saved beside the song. It is
                // separate from the SongId-named temporary cover.
                if (chbDownPic.Checked && !string.IsNullOrEmpty(taskInfo.SrResult.PicUrl))
                {
                    try
                    {
                        new WebClient().DownloadFile(taskInfo.SrResult.PicUrl, Path.Combine(taskInfo.OriginalFolder, ToFileName(taskInfo.SrResult.Album + ".jpg")));
                    }
                    catch (Exception ex)
                    {
                        AddLog(ex.ToString());
                    }
                }

                // When the option is checked, the lyrics are saved beside the song with the same
                // base name, so "Artist - Song.mp3" gets "Artist - Song.lrc". A download error
                // here reaches the outer catch and skips deleting the temporary cover.
                if (chbDownLrc.Checked && !string.IsNullOrEmpty(taskInfo.SrResult.LrcUrl))
                {
                    WebClient client = new WebClient { Encoding = Encoding.UTF8 };
                    string lrcStr = client.DownloadString(taskInfo.SrResult.LrcUrl);
                    if (!string.IsNullOrEmpty(lrcStr))
                    {
                        File.WriteAllText(Path.Combine(taskInfo.OriginalFolder, newName.Substring(0, newName.LastIndexOf(".", StringComparison.Ordinal)) + ".lrc"), lrcStr);
                    }
                }

                // Removes the temporary SongId cover; a failure is only logged.
                try
                {
                    // 删除本地专辑图片
                    File.Delete(fileImgPath);
                }
                catch (Exception ex)
                {
                    AddLog(ex.ToString());
                }
            }
            catch (Exception ex)
            {
                AddLog(ex.ToString());
            }
        }

        /// <summary>
        /// The base folder text changes only when the dialog returns OK, and it is saved when the
        /// form closes.
        /// </summary>
        private void btnChangePath_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fbDialog = new FolderBrowserDialog();
            if (fbDialog.ShowDialog() == DialogResult.OK)
                txtDownBase.Text = fbDialog.SelectedPath;
        }
    }
}
