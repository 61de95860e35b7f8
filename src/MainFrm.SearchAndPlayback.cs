/*
 * Drives the player's main window. Search text or a pasted page link becomes a result list, the
 * list fills the grid, and the chosen row plays through Bass while lyric lines appear as stacked
 * labels. Searching runs on a thread-pool worker that writes the shared _srList and
 * _currentPlayIndex fields, and every UI change goes back through ControlThreadSafe. Play is the
 * hub that next, previous and grid double-click all call: it picks a URL for the chosen quality,
 * starts playback and rebuilds the lyric panel. Seek, volume and mute act on the current _stream
 * handle, while play mode and background image are saved to application settings.
 */
using Newtonsoft.Json;
using System;
using System.Data;
using System.Drawing;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using MiviVio.Music;
using System.IO;

namespace MiviVio
{
    /// <summary>
    /// 主界面类
    /// </summary>
    public partial class MainFrm : DSkin.Forms.DSkinForm
    {
        /// <summary>
        /// Tints the bottom panel and tab bar from the saved colour, a comma-separated "R,G,B"
        /// string; for example "30,144,255" gives Color(30,144,255). Fewer than three parts, or a
        /// part that is not an integer, makes the indexing or Convert.ToInt32 throw.
        /// </summary>
        private void ChangeBackColor()
        {
            string colorStr = Properties.Settings.Default.UserColor;
            string[] colors = colorStr.Split(',');
            Color color = Color.FromArgb(Convert.ToInt32(colors[0]), Convert.ToInt32(colors[1]), Convert.ToInt32(colors[2]));

            // These three controls are made transparent so the tinted panel behind them shows
            // through.
            trackVolume.BackColor = dSkinDragBar.BackColor =
            timeProgress.BackColor = Color.Transparent;

            // ColorOpacity is used as the alpha channel, so it must lie in 0–255 or Color.FromArgb
            // throws.
            panelBtm.BackColor = Color.FromArgb(Properties.Settings.Default.ColorOpacity, color.R, color.G, color.B);
            dSkinTabBar1.BackColor = Color.FromArgb(Properties.Settings.Default.ColorOpacity, color.R, color.G, color.B);

            foreach (var item in dSkinTabBar1.Items)
            {
                DSkin.Controls.DSkinTabItem duiItem = item as DSkin.Controls.DSkinTabItem;
                if (duiItem != null)
                {
                    // Only tab items whose Name starts with "tab" get hover and press colours;
                    // other items keep their own.
                    if (duiItem.Name.StartsWith("tab"))
                    {
                        // Hover adds 50 and press adds 100 to the base opacity, so these lines
                        // need ColorOpacity at most 155; for example, 100 gives hover alpha 150
                        // and press alpha 200.
                        duiItem.HoverColor = Color.FromArgb(Properties.Settings.Default.ColorOpacity + 50, color.R, color.G, color.B);
                        duiItem.PressColor = Color.FromArgb(Properties.Settings.Default.ColorOpacity + 100, color.R, color.G, color.B);
                    }
                }
            }
        }

        private void MainFrm_SizeChanged(object sender, EventArgs e)
        {
            // The progress bar fills the form width minus a fixed 518 pixels of other controls; a
            // 1000-pixel form gives a 482-pixel bar.
            timeProgress.Width = this.Width - 518;
            // The tab bar height is derived from the form height minus 102.
            dSkinTabBar1.Height = this.Height - 102;
        }

        /// <summary>
        /// 写日志
        /// </summary>
        /// <param name="str"></param>
        public static void AddLog(string str)
        {
            // Each entry gets a timestamp prefix and a CRLF ending, so one call writes one line.
            str = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + str + "\r\n";
            string path = Path.Combine(Application.StartupPath, "log");
            // Entries go to a per-day file named by date inside a "log" folder beside the
            // executable; errors while appending are ignored so logging cannot end the caller.
            if (Directory.Exists(path))
            {
                try
                {
                    File.AppendAllText(Path.Combine(path, DateTime.Now.ToString("yyyy_MM_dd") + ".log"), str, Encoding.Default);
                }
                catch (Exception)
                {
                }
            }
            else
            {
                // On the first call the folder does not exist yet, so the day's file is created
                // here and the entry written directly.
                Directory.CreateDirectory(path);
                path = Path.Combine(path, DateTime.Now.ToString("yyyy_MM_dd") + ".log");
                FileStream fs = File.Create(path);
                // Uses the system default ANSI encoding, matching the append branch, so one day's
                // file keeps a single encoding.
                fs.Write(Encoding.Default.GetBytes(str), 0, Encoding.Default.GetBytes(str).Length);
                fs.Close();
            }
        }

        #region 控件事件

        /// <summary>
        /// Moves to the next track. Play mode 1 picks a random row; any other mode advances by one
        /// and wraps to the first row after the last. With 5 results at index 4, index 5 is not
        /// below 5, so row 0 plays.
        /// </summary>
        private void btnNext_MouseClick(object sender, DSkin.DirectUI.DuiMouseEventArgs e)
        {
            if (_srList == null)
            {
                return;
            }
            if (_playMode == 1)
            {
                // 是随机
                Random random = new Random(DateTime.Now.Millisecond);
                // As in order, an empty list plays nothing.
                if (_srList.Count > 0)
                {
                    Play(random.Next(0, _srList.Count));
                }
            }
            else
            {
                int index = _currentPlayIndex + 1;
                if (_srList.Count > index)
                {
                    Play(index);
                }
                else
                {
                    // An empty list plays nothing, but the grid selection below still runs.
                    if (_srList.Count > 0)
                    {
                        Play(0);
                    }
                }
            }
            // Moves the grid's current cell to _currentPlayIndex, which Play sets before it checks
            // for a link, so the selection follows the requested row even when nothing starts.
            this.ControlThreadSafe(mySearchGrid, () =>
            {
                mySearchGrid.CurrentCell = mySearchGrid.Rows[_currentPlayIndex].Cells[0];
            });
        }

        /// <summary>
        /// Toggles playback by pausing or restarting the Bass output as a whole rather than just
        /// _stream, and swaps the button's three images to the matching set; Play applies the same
        /// set as this else branch after a track starts.
        /// </summary>
        private void btnPlay_MouseClick(object sender, DSkin.DirectUI.DuiMouseEventArgs e)
        {
            if (Un4seen.Bass.Bass.BASS_ChannelIsActive(_stream) == Un4seen.Bass.BASSActive.BASS_ACTIVE_PLAYING)
            {
                Un4seen.Bass.Bass.BASS_Pause();
                btnPlay.NormalImage = MiviVio.Properties.Resources.play;
                btnPlay.HoverImage = MiviVio.Properties.Resources.playhover;
                btnPlay.PressedImage = MiviVio.Properties.Resources.zanhover;
            }
            else
            {
                Un4seen.Bass.Bass.BASS_Start();
                btnPlay.NormalImage = MiviVio.Properties.Resources.zan;
                btnPlay.HoverImage = MiviVio.Properties.Resources.zanhover;
                btnPlay.PressedImage = MiviVio.Properties.Resources.playhover;
            }
        }

        /// <summary>
        /// Moves to the previous track and wraps below the first row to the last one. With 5
        /// results at index 0, index -1 plays row 4. Play mode is not consulted here.
        /// </summary>
        private void btnPrev_MouseClick(object sender, DSkin.DirectUI.DuiMouseEventArgs e)
        {
            if (_srList == null)
            {
                return;
            }
            int index = _currentPlayIndex - 1;
            if (_srList.Count <= 0)
            {
                return;
            }
            // Returns if the stored index points past the end of the current list.
            if(_srList.Count <= index)
            {
                return;
            }
            if (index < 0)
            {
                Play(_srList.Count - 1);
            }
            else
            {
                Play(index);
            }
            this.ControlThreadSafe(mySearchGrid, () =>
            {
                mySearchGrid.CurrentCell = mySearchGrid.Rows[_currentPlayIndex].Cells[0];
            });
        }

        /// <summary>
        /// While the mouse is held, the move handler shows a time preview; the actual seek happens
        /// on release.
        /// </summary>
        private void timeProgress_MouseDown(object sender, MouseEventArgs e)
        {
            _isDrag = true;
        }

        private void timeProgress_MouseMove(object sender, MouseEventArgs e)
        {
            if (_isDrag)
            {
                // Converts the bar value to a byte offset through bytes per bar unit. A
                // 40,000,000-byte stream with Maximum 100 gives 400,000 bytes per unit, so value
                // 25 gives 10,000,000 bytes.
                long lengthByte = Un4seen.Bass.Bass.BASS_ChannelGetLength(_stream);
                long totalBytes = lengthByte / timeProgress.Maximum;
                int pos = timeProgress.Value * (int)totalBytes;
                // 设置总时长
                double totalTime = Un4seen.Bass.Bass.BASS_ChannelBytes2Seconds(_stream, lengthByte);
                // 设置当前播放时间
                double posTime = Un4seen.Bass.Bass.BASS_ChannelBytes2Seconds(_stream, pos);
                // Only the time label changes during the drag, in "MMSS" form for both the
                // position and the total; the stream position stays put.
                labTime.Text = Un4seen.Bass.Utils.FixTimespan(posTime, "MMSS") + "/" + Un4seen.Bass.Utils.FixTimespan(totalTime, "MMSS");
            }
        }

        private void timeProgress_MouseUp(object sender, MouseEventArgs e)
        {
            _isDrag = false;
            // 设置拖动
            long lengthByte = Un4seen.Bass.Bass.BASS_ChannelGetLength(_stream);
            // 设置总时长
            double totalTime = Un4seen.Bass.Bass.BASS_ChannelBytes2Seconds(_stream, lengthByte);
            // Seeks in seconds rather than bytes: value × total ÷ Maximum. Value 25 of 100 on a
            // 240-second track gives 60 seconds, passed to the seconds overload of
            // BASS_ChannelSetPosition.
            double pos = timeProgress.Value * totalTime / timeProgress.Maximum;

            Un4seen.Bass.Bass.BASS_ChannelSetPosition(_stream, pos);
        }

        /// <summary>
        /// Slider values are divided by 100 to give Bass's 0.0–1.0 volume. The early return while
        /// muted keeps the mute button's slider reset to 0 from overwriting _currentVolume.
        /// </summary>
        private void trackVolume_ValueChanged(object sender, EventArgs e)
        {
            if (_isSilent)
            {
                return;
            }
            int volume = trackVolume.Value;
            try
            {
                // _currentVolume only changes when Bass accepts the new level, so it always holds
                // the last level actually applied; unmute restores that level.
                if (Un4seen.Bass.Bass.BASS_ChannelSetAttribute(_stream, Un4seen.Bass.BASSAttribute.BASS_ATTRIB_VOL, volume / 100.0f))
                {
                    _currentVolume = volume;
                }
            }
            catch (Exception ex)
            {
                AddLog(ex.ToString());
            }
        }

        /// <summary>
        /// Mute and unmute each change state only when Bass accepts the volume call. _isSilent is
        /// set before the slider moves, so the resulting ValueChanged event is ignored on mute and
        /// reapplies _currentVolume on unmute.
        /// </summary>
        private void btnVolume_MouseClick(object sender, DSkin.DirectUI.DuiMouseEventArgs e)
        {
            if (!_isSilent)
            {
                // 静音
                if (Un4seen.Bass.Bass.BASS_ChannelSetAttribute(_stream, Un4seen.Bass.BASSAttribute.BASS_ATTRIB_VOL, 0.0f))
                {
                    _isSilent = true;
                    trackVolume.Value = 0;
                    btnVolume.NormalImage = MiviVio.Properties.Resources.sound_2;
                    btnVolume.HoverImage = MiviVio.Properties.Resources.sound_2hover;
                    btnVolume.PressedImage = MiviVio.Properties.Resources.soundhover;
                }
            }
            else
            {
                if (Un4seen.Bass.Bass.BASS_ChannelSetAttribute(_stream, Un4seen.Bass.BASSAttribute.BASS_ATTRIB_VOL, _currentVolume / 100.0f))
                {
                    _isSilent = false;
                    trackVolume.Value = _currentVolume;
                    btnVolume.NormalImage = MiviVio.Properties.Resources.sound;
                    btnVolume.HoverImage = MiviVio.Properties.Resources.soundhover;
                    btnVolume.PressedImage = MiviVio.Properties.Resources.sound_2hover;
                }
            }
        }

        /// <summary>
        /// Opens the project page in the default browser found by CommonHelper; if finding or
        /// starting that browser throws, it falls back to iexplore.exe.
        /// </summary>
        private void picLogo_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start(CommonHelper.GetDefaultWebBrowserFilePath(), "http://player-home.example");
            }
            catch (Exception)
            {
                System.Diagnostics.Process.Start("iexplore.exe", "http://player-home.example");
            }
        }

        #region 搜索控件

        /// <summary>
        /// Trims and stores the query, then clears the box; Search puts the text back when it
        /// finishes. The page index resets to 1 and the results tab is selected before the worker
        /// starts.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            // 判断是否符合要求
            string keyword = txtSearch.Text.Trim();
            txtSearch.Text = "";
            _searchText = keyword;
            _pageIndex = 1;

            this.myMainTab.SelectedTab = this.mySearchPage;
            Search();
        }

        private void Search()
        {
            // The search runs on a thread-pool worker. The button, grid and text box are disabled
            // first so no second search or double-click can run against a half-built list.
            ThreadPool.QueueUserWorkItem(state =>
            {
                ControlThreadSafe(txtSearch, () =>
                {
                    btnSearch.Enabled = this.mySearchGrid.Enabled = txtSearch.Enabled = false;
                });

                // Any text containing "http" is treated as a page link and parsed for a source,
                // kind and id; all other text is a keyword search.
                if (_searchText.Contains("http"))
                {
                    // 是url地址
                    string type, id, subTitle;
                    GetSearchParams(out type, out id, out subTitle);
                    _srList = SearchAction.Search(id, type, subTitle);
                }
                else
                {
                    // With no source chosen from the menu, keyword searches default to the "wy"
                    // source code, and that choice stays in _type for later searches.
                    if (string.IsNullOrEmpty(_type))
                    {
                        _type = "wy";
                    }
                    _srList = SearchAction.Search(_searchText, _pageIndex, _type);
                }
                // The grid is filled only after _srList is replaced. The play index returns to 0
                // last, so next and previous count from the top of the new list.
                LoadResultsToDgv();
                ControlThreadSafe(txtSearch, () =>
                {
                    this.txtSearch.Text = _searchText;
                    btnSearch.Enabled = this.mySearchGrid.Enabled = txtSearch.Enabled = true;
                });
                _currentPlayIndex = 0;
            });
        }

        /// <summary>
        /// Parses a pasted link into a source code, a kind (album, artist, collect or song) and an
        /// id. It tests host substrings in a fixed order, then path keywords, and reads the id with
        /// a look-behind regex. A failed match gives an empty id. For example, a link to the first
        /// host containing "album/12345" yields "xm", "album", "12345".
        /// </summary>
        private void GetSearchParams(out string type, out string id, out string subTitle)
        {
            if (_searchText.Contains("xiami.com"))
            {
                // 虾米
                type = "xm";
                // These are plain substring tests on the whole link, so the first keyword found
                // wins; a link containing both "album" and "artist" is treated as an album.
                if (_searchText.Contains("album"))
                {
                    subTitle = "album";
                    id = Regex.Match(_searchText, @"(?<=album/)\d+").Value;
                }
                else if (_searchText.Contains("artist"))
                {
                    subTitle = "artist";
                    id = Regex.Match(_searchText, @"(?<=artist/)\d+").Value;

                }
                else if (_searchText.Contains("collect"))
                {
                    subTitle = "collect";
                    id = Regex.Match(_searchText, @"(?<=collect/)\d+").Value;
                }
                else
                {
                    subTitle = "song";
                    id = Regex.Match(_searchText, @"(?<=song/)\d+").Value;
                }
                return;
            }

            if (_searchText.Contains("music.163"))
            {
                // 网易
                type = "wy";
                if (_searchText.Contains("album"))
                {
                    subTitle = "album";
                }
                else if (_searchText.Contains("artist"))
                {
                    subTitle = "artist";
                }
                else if (_searchText.Contains("playlist"))
                {
                    subTitle = "collect";
                }
                else
                {
                    subTitle = "song";
                }
                // For this host the id always comes from the "id=" query parameter whatever the
                // kind, and "playlist" links map to the "collect" kind.
                id = Regex.Match(_searchText, @"(?<=id=)\d+").Value;
                return;
            }

            if (_searchText.Contains("music.baidu.com/"))
            {
                // 百度
                type = "bd";
                if (_searchText.Contains("album"))
                {
                    subTitle = "album";
                    id = Regex.Match(_searchText, @"(?<=album/)\d+").Value;
                }
                else if (_searchText.Contains("artist"))
                {
                    subTitle = "artist";
                    id = Regex.Match(_searchText, @"(?<=artist/)\d+").Value;

                }
                else if (_searchText.Contains("songlist"))
                {
                    subTitle = "collect";
                    id = Regex.Match(_searchText, @"(?<=songlist/)\d+").Value;
                }
                else
                {
                    subTitle = "song";
                    id = Regex.Match(_searchText, @"(?<=song/)\d+").Value;
                }
                return;
            }

            if (_searchText.Contains("y.qq.com/"))
            {
                // QQ
                type = "qq";
                // This host reads the id after "id=" using \w+, so ids with letters are accepted,
                // not just digits.
                id = Regex.Match(_searchText, @"(?<=id=)\w+").Value;
                if (_searchText.Contains("album"))
                {
                    subTitle = "album";
                }
                else if (_searchText.Contains("singer"))
                {
                    subTitle = "artist";
                }
                else if (_searchText.Contains("taoge"))
                {
                    subTitle = "collect";
                }
                else
                {
                    subTitle = "song";
                }
                return;
            }
            else if (_searchText.Contains("kuwo.cn/"))
            {
                // 酷我
                type = "kw";
                if (_searchText.Contains("album"))
                {
                    subTitle = "album";
                    id = Regex.Match(_searchText, @"(?<=album/)\d+").Value;
                }
                else if (_searchText.Contains("mingxing"))
                {
                    subTitle = "artist";
                    // Artist ids here may contain letters (\w+), and collect ids are the digits
                    // after "pl_".
                    id = Regex.Match(_searchText, @"(?<=mingxing/)\w+").Value;
                }
                else if (_searchText.Contains("fang"))
                {
                    subTitle = "collect";
                    id = Regex.Match(_searchText, @"(?<=pl_)\d+").Value;
                }
                else
                {
                    subTitle = "song";
                    id = Regex.Match(_searchText, @"(?<=yinyue/)\d+").Value;
                }
                return;
            }
            else if (_searchText.Contains("ximalaya.com"))
            {
                // 喜马拉雅
                type = "xmly";
                if (_searchText.Contains("album"))
                {
                    subTitle = "album";
                    id = Regex.Match(_searchText, @"(?<=album/)\d+").Value;
                }
                else if (_searchText.Contains("zhubo"))
                {
                    subTitle = "artist";
                    id = Regex.Match(_searchText, @"(?<=zhubo/)\d+").Value;
                }
                else if (_searchText.Contains("sound"))
                {
                    subTitle = "song";
                    id = Regex.Match(_searchText, @"(?<=sound/)\d+").Value;
                }
                else
                {
                    subTitle = "song";
                    id = Regex.Match(_searchText, @"(?<=song/)\d+").Value;
                }
                return;
            }
            else if (_searchText.Contains("kugou.com/"))
            {
                // 酷狗
                type = "kg";
                if (_searchText.Contains("album"))
                {
                    subTitle = "album";
                    // Album, artist and collect ids each come after a distinct two-segment path
                    // prefix, such as "album/single/".
                    id = Regex.Match(_searchText, @"(?<=album/single/)\d+").Value;
                }
                else if (_searchText.Contains("singer"))
                {
                    subTitle = "artist";
                    id = Regex.Match(_searchText, @"(?<=singer/home/)\d+").Value;
                }
                else if (_searchText.Contains("special"))
                {
                    subTitle = "collect";
                    id = Regex.Match(_searchText, @"(?<=special/single/)\d+").Value;
                }
                else
                {
                    subTitle = "song";
                    // Song links for this host take their id from the digits after "album/".
                    id = Regex.Match(_searchText, @"(?<=album/)\d+").Value;
                }
                return;
            }
            else if (_searchText.Contains("duomi.com/"))
            {
                // 多米
                type = "dm";
                id = Regex.Match(_searchText, @"(?<=id=)\d+").Value;
                if (_searchText.Contains("album"))
                {
                    subTitle = "album";
                }
                else if (_searchText.Contains("singer"))
                {
                    subTitle = "artist";
                }
                else if (_searchText.Contains("taoge"))
                {
                    subTitle = "collect";
                }
                else
                {
                    subTitle = "song";
                }
                return;
            }
            else if (_searchText.Contains("app-echo.com/"))
            {
                // 音乐磁场
                type = "echo";
                if (_searchText.Contains("channel"))
                {
                    subTitle = "album";
                    // Channel links may carry an optional page parameter, and the id becomes
                    // "channel_page" with page 1 as the default. "channel/42?page=3" gives "42_3";
                    // "channel/42" gives "42_1".
                    var match = Regex.Match(_searchText, @"(?<=channel/)(\d+)(?:\W*page=(\d+))?");
                    if (string.IsNullOrEmpty(match.Groups[2].Value))
                    {
                        id = match.Groups[1].Value + "_" + 1;
                    }
                    else
                    {
                        id = match.Groups[1].Value + "_" + match.Groups[2].Value;
                    }
                }
                else if (_searchText.Contains("user"))
                {
                    subTitle = "artist";
                    id = Regex.Match(_searchText, @"(?<=user/)\d+").Value;
                }
                else if (_searchText.Contains("special"))
                {
                    subTitle = "collect";
                    id = Regex.Match(_searchText, @"(?<=special/single/)\d+").Value;
                }
                else
                {
                    subTitle = "song";
                    id = Regex.Match(_searchText, @"(?<=sound/)\d+").Value;
                }
                return;
            }
            else if (_searchText.Contains("yinyuetai.com/"))
            {
                // 音悦台
                type = "yyt";
                subTitle = "song";
                // Links to this host are always treated as a single item, identified by the digits
                // after "video/".
                id = Regex.Match(_searchText, @"(?<=video/)\d+").Value;
                return;
            }
            else
            {
                // An unrecognised link leaves type, subTitle and id empty; every recognised branch
                // returns earlier with all three set.
                type = "";
                subTitle = "";
            }
            id = "";
        }

        /// <summary>
        /// Rebuilds the grid from _srList on the grid's thread. A null or empty list shows one
        /// placeholder row with a no-results message instead of results.
        /// </summary>
        private void LoadResultsToDgv()
        {
            if (_srList == null)
            {
                ControlThreadSafe(mySearchGrid, () =>
                {
                    mySearchGrid.Rows.Clear();
                    mySearchGrid.Rows.Add("", "没有搜索到任何结果！", "请更换关键词", "", "", "");
                });
                return;
            }
            if (_srList.Count <= 0)
            {
                ControlThreadSafe(mySearchGrid, () =>
                {
                    mySearchGrid.Rows.Clear();
                    mySearchGrid.Rows.Add("", "没有搜索到任何结果！", "请更换关键词", "", "", "");
                });
                return;
            }
            ControlThreadSafe(mySearchGrid, () =>
            {
                mySearchGrid.Rows.Clear();
                // The row number starts at 1 and advances for null entries too, so each number
                // equals the entry's list position plus one.
                int i = 1;
                foreach (SongResult sr in _srList)
                {
                    if (sr != null)
                    {
                        // The column layout depends on each result's Type. The "ll" case tests the
                        // selected source _type rather than the result, and puts the result's own
                        // type in upper case in the fifth column.
                        if (sr.Type == "fs")
                        {
                            mySearchGrid.Rows.Add(i, sr.Artist, sr.SongName, sr.AlbumArtist, sr.SubTitle, sr.BitRate + (string.IsNullOrEmpty(sr.MvUrl) ? "" : "--MV"));
                        }
                        else if (sr.Type == "bdy")
                        {
                            mySearchGrid.Rows.Add(i, sr.SubTitle, sr.SongName, sr.Year, sr.SubTitle, sr.BitRate + (string.IsNullOrEmpty(sr.MvUrl) ? "" : "--MV"));
                        }
                        else if (sr.Type == "xly")
                        {
                            mySearchGrid.Rows.Add(i, sr.Year, sr.SongName, "不同音质为备用地址", sr.SubTitle, sr.Size);
                        }
                        else if (sr.Type == "yyt")
                        {
                            mySearchGrid.Rows.Add(i, sr.Artist, sr.SongName, sr.Size, sr.TrackNum, sr.BitRate);
                        }
                        else if (_type == "ll")
                        {
                            mySearchGrid.Rows.Add(i, sr.Artist, sr.SongName, sr.Album, sr.Type.ToUpper(), sr.BitRate + (string.IsNullOrEmpty(sr.MvUrl) ? "" : "--MV"));
                        }
                        else
                        {
                            mySearchGrid.Rows.Add(i, sr.Artist, sr.SongName, sr.Album, sr.TrackNum, sr.BitRate + (string.IsNullOrEmpty(sr.MvUrl) ? "" : "--MV"));
                        }
                    }
                    i++;
                }
            });
        }

        /// <summary>
        /// Runs the delegate on the window's UI thread when called from elsewhere, asking the
        /// window, which always has a handle, since a control not yet shown has none. Invoke is
        /// synchronous, so the worker waits for the update. Exceptions are written to the console
        /// and swallowed, and a null control or delegate does nothing.
        /// </summary>
        private void ControlThreadSafe(Control control, MethodInvoker function)
        {
            try
            {
                if (function != null && control != null)
                {
                    if (InvokeRequired)
                    {
                        Invoke(function);
                    }
                    else
                    {
                        function();
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
        }

        private void txtSearch_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyData equals Enter only when no modifier key is held, and then the search follows
            // the same path as a button click.
            if (e.KeyData == Keys.Enter)
            {
                btnSearch_Click(this.btnSearch, null);
            }
        }

        /// <summary>
        /// Double-clicking a row plays it unless the result type is "bdy", "yyt" or "xly"; those
        /// open their SqUrl in a browser, falling back to iexplore.exe as elsewhere.
        /// </summary>
        private void mySearchGrid_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            int rowIndex = e.RowIndex;
            // The range check also rejects header clicks, which report a row index of -1.
            // A failed search leaves _srList null, with only the no-results row to click.
            if (_srList != null && _srList.Count > rowIndex && rowIndex >= 0)
            {
                if (_srList[rowIndex].Type == "bdy" || _srList[rowIndex].Type == "yyt" || _srList[rowIndex].Type == "xly")
                {
                    // 百度音乐MV 音悦台MV 喜马拉雅，跳转到网页播放
                    try
                    {
                        System.Diagnostics.Process.Start(CommonHelper.GetDefaultWebBrowserFilePath(), _srList[rowIndex].SqUrl);
                    }
                    catch (Exception)
                    {
                        System.Diagnostics.Process.Start("iexplore.exe", _srList[rowIndex].SqUrl);
                    }
                }
                else
                {
                    Play(rowIndex);
                }
            }
        }

        #endregion

        #endregion

        /// <summary>
        /// 播放歌曲
        /// </summary>
        /// <param name="index"></param>
        private void Play(int index)
        {
            // The index is stored before anything can fail, so next, previous and the grid
            // selection rely on it even when this method returns early.
            _currentPlayIndex = index;
            SongResult sr = _srList[index];

            // The quality defaults to "sq". The radio checks run in order and the last checked one
            // wins; for example, a checked 128 option gives "lq".
            string listenType = "sq";
            if (rdbListen128.Checked)
            {
                listenType = "lq";
            }
            if (rdbListen320.Checked)
            {
                listenType = "sq";
            }
            if (rdbListenws.Checked)
            {
                listenType = "ws";
            }

            // The URL is resolved by the chosen quality with its fallbacks. Any link whose text
            // contains "ape" is replaced by the "sq" resolution.
            string link = GetSongUrl(sr, listenType);    // 先从当前选择的地址，然后默认SQ
            if (link != null && link.Contains("ape"))
            {
                link = GetSongUrl(sr, "sq");
            }

            // An empty or missing URL means nothing plays, and no message is shown.
            if (string.IsNullOrEmpty(link))
            {
                return;
            }

            // Playback and all UI work run on the lyric panel's thread. A false result from
            // PlaySong flags _playError, shows a message, stops output and skips the title and
            // lyric updates.
            ControlThreadSafe(myLrcPanel, () =>
            {
                bool isok = PlaySong(link);
                if (!isok)
                {
                    _playError = true;
                    MessageBox.Show("该资源可能已经下架,无法获取播放地址！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Un4seen.Bass.Bass.BASS_Stop();
                    return;
                }
                _playError = false;
                picSong.ImageLocation = sr.PicUrl;
                labSongName.Text = sr.Artist + " - " + sr.SongName;

                btnPlay.NormalImage = MiviVio.Properties.Resources.zan;
                btnPlay.HoverImage = MiviVio.Properties.Resources.zanhover;
                btnPlay.PressedImage = MiviVio.Properties.Resources.playhover;

                //加载歌词
                myLrcPanel.Controls.Clear();
                // The lyric label index restarts at 0 because the panel is about to be refilled
                // with the new track's lines.
                _currentLabelIndex = 0;
                if (!string.IsNullOrEmpty(sr.LrcUrl))
                {
                    try
                    {
                        // Lyrics are downloaded synchronously on the UI thread. Any failure in
                        // parsing or layout is swallowed, so a bad lyric file leaves the panel
                        // partly or fully empty while playback continues.
                        string lrc = CommonHelper.GetHtmlContent(sr.LrcUrl, Encoding.UTF8, "GET");
                        if (!string.IsNullOrEmpty(lrc))
                        {
                            _lrc = new Music.Lyric(lrc);
                            _txts = _lrc.LyricTextLine;
                            _times = _lrc.LyricTimeLine;
                            // A file with no text lines adds no labels and does not switch to the
                            // lyric tab.
                            if (_txts == null || _txts.Length == 0)
                            {
                                return;
                            }
                            if (Properties.Settings.Default.LrcAuto)
                            {
                                this.myMainTab.SelectedTab = this.myLrcPanel;
                            }
                            foreach (string lrcStr in _txts)
                            {
                                DSkin.Controls.DSkinLabel label = new DSkin.Controls.DSkinLabel();
                                label.AutoSize = false;
                                label.Text = lrcStr;
                                label.TextAlign = ContentAlignment.MiddleCenter;
                                label.Size = new Size(this.myLrcPanel.Width, 30);
                                label.BackColor = Color.Transparent;
                                label.ForeColor = _lrcColor;
                                // Each label starts 30 pixels high and grows to 60 or 90 pixels
                                // when the measured text is wider than one or two usable panel
                                // widths. With a 400-pixel panel (395 usable), 500-pixel text gets
                                // 60 and 900-pixel text gets 90.
                                if (TextRenderer.MeasureText(lrcStr, this.Font).Width > (this.myLrcPanel.Width - 5) * 2)
                                {
                                    label.Height = label.Height * 3;
                                }
                                else if (TextRenderer.MeasureText(lrcStr, this.Font).Width > this.myLrcPanel.Width - 5)
                                {
                                    label.Height = label.Height * 2;
                                }
                                // The first label is centred vertically in the panel and each
                                // later one sits at the previous label's Bottom, so labels stack
                                // in the same order as _txts and its matching _times.
                                label.Location = new Point(0, this.myLrcPanel.Controls.Count == 0 ? this.myLrcPanel.Height / 2 - label.Height / 2 : this.myLrcPanel.Controls[this.myLrcPanel.Controls.Count - 1].Bottom);
                                label.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                                this.myLrcPanel.Controls.Add(label);
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            });
        }

        /// <summary>
        /// 获取歌曲地址
        /// </summary>
        /// <param name="srResult"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        private string GetSongUrl(SongResult srResult, string type)
        {
            // The "quick" quality is turned into a concrete one from the download radio buttons
            // before resolving.
            if (type == "quick")
            {
                if (rdbDownws.Checked)
                {
                    type = "ws";
                }
                else if (rdbDown320.Checked)
                {
                    type = "sq";
                }
                else if (rdbDown192.Checked)
                {
                    type = "hq";
                }
                else
                {
                    type = "lq";
                }
            }
            // A trailing "all" is stripped, so "sqall" resolves like "sq". Each quality falls back
            // to lower ones when its URL is empty: ws or flac tries Flac, Aac, Sq, Hq, then Lq;
            // ape tries Aac first; sq tries Sq, Hq, then Lq. Unknown qualities use LqUrl, which
            // may itself be empty.
            switch (type.Replace("all",""))
            {
                case "ws":
                case "flac":
                    return string.IsNullOrEmpty(srResult.FlacUrl) ? string.IsNullOrEmpty(srResult.AacUrl) ? string.IsNullOrEmpty(srResult.SqUrl) ? string.IsNullOrEmpty(srResult.HqUrl) ? srResult.LqUrl : srResult.HqUrl : srResult.SqUrl : srResult.AacUrl : srResult.FlacUrl;
                case "ape":
                    return string.IsNullOrEmpty(srResult.AacUrl) ? string.IsNullOrEmpty(srResult.FlacUrl) ? string.IsNullOrEmpty(srResult.SqUrl) ? string.IsNullOrEmpty(srResult.HqUrl) ? srResult.LqUrl : srResult.HqUrl : srResult.SqUrl : srResult.FlacUrl : srResult.AacUrl;
                case "sq":
                    return string.IsNullOrEmpty(srResult.SqUrl) ? string.IsNullOrEmpty(srResult.HqUrl) ? srResult.LqUrl : srResult.HqUrl : srResult.SqUrl;
                case "hq":
                    return string.IsNullOrEmpty(srResult.HqUrl) ? srResult.LqUrl : srResult.HqUrl;
                case "lq":
                    return srResult.LqUrl;
                default:
                    return srResult.LqUrl;
            }
        }

        /// <summary>
        /// 按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainFrm_SystemButtonMouseClick(object sender, DSkin.Forms.SystemButtonMouseClickEventArgs e)
        {
            // Sets a user-chosen picture as the form background and saves its path to settings.
            // Image.FromFile keeps the file locked while the image is in use.
            if (e.Button.Name == "btnSkin")
            {
                // 换皮肤，使用图片做背景
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.Filter = "(*.jpg,*.png,*.jpeg,*.bmp|*.jpg;*.png;*.jpeg;*.bmp";
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    // The last picture is disposed once replaced, which frees its file.
                    Image oldImage = this.BackgroundImage;
                    this.BackgroundImage = Image.FromFile(ofd.FileName);
                    oldImage?.Dispose();
                    Properties.Settings.Default.BackImagePath = ofd.FileName;
                    Properties.Settings.Default.Save();
                }
            }
            else if (e.Button.Name == "btnSetting")
            {
                // 打赏
                try
                {
                    // Opens the support page in the default browser, with the same iexplore.exe
                    // fallback used for other links.
                    System.Diagnostics.Process.Start(CommonHelper.GetDefaultWebBrowserFilePath(), "http://player-home.example/offer.html");
                }
                catch (Exception)
                {
                    System.Diagnostics.Process.Start("iexplore.exe", "http://player-home.example/offer.html");
                }
            }
        }

        /// <summary>
        /// Each menu item's Tag holds the source code stored in _type for later keyword searches,
        /// and its caption becomes the select button's text; an item without a Tag throws here.
        /// </summary>
        private void musicMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            ToolStripItem tsi = e.ClickedItem;
            this.labSelect.Text = tsi.Text;
            _type = tsi.Tag.ToString();
        }

        /// <summary>
        /// Cycles the play mode 0 → 1 → 2 → 0. Only mode 1 changes behaviour in btnNext, where it
        /// means random; the display is refreshed and the mode saved so it survives a restart.
        /// </summary>
        private void btnChangeMode_MouseClick(object sender, DSkin.DirectUI.DuiMouseEventArgs e)
        {
            if (_playMode == 0)
            {
                // 切换到随机
                _playMode = 1;
            }
            else if (_playMode == 1)
            {
                // 切换到单曲
                _playMode = 2;
            }
            else
            {
                _playMode = 0;
            }
            InitPlayMode();
            Properties.Settings.Default.LastPlayMode = _playMode;
            Properties.Settings.Default.Save();
        }
    }
}
