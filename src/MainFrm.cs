/*
 * Main window of the music player. On load it sets up BASS audio output, calls Xl.XL_Init and
 * fills the controls from saved settings. If update checking is on and more than a day has passed,
 * it then checks for a newer version on a pool thread. Playback goes through PlaySong, which
 * replaces the single BASS stream held in _stream and starts a 200 ms BASSTimer. Each tick moves
 * the progress bar, time label and lyric labels, and when the stream stops it picks the next song
 * from _srList according to _playMode. The _isInit flag stops background image changes from
 * re-applying colours until InitControls has finished.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using DSkin;
using DSkin.DirectUI;
using DSkin.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Un4seen.Bass;
using MiviVio.Properties;
using DSkin.Controls;
using MiviVio.Music;

namespace MiviVio
{
    /// <summary>
    /// 主窗口类
    /// </summary>
    public partial class MainFrm : DSkinForm
    {
        int _downNum = 0;
        readonly List<TaskInfo> _list = new List<TaskInfo>();
        /// <summary>
        /// BASS handle of the one stream currently loaded, where 0 means none; PlaySong frees it
        /// before creating the next, so only one stream exists at a time.
        /// </summary>
        int _stream;
        /// <summary>
        /// Index into _srList of the song being played; the repeat branch of timerUpdate_Tick
        /// replays it, resetting it to 0 first when it exceeds the list count.
        /// </summary>
        int _currentPlayIndex;
        /// <summary>
        /// Volume on a 0 to 100 scale, restored from LastVolume and divided by 100 when applied to
        /// a stream, so 75 becomes 0.75.
        /// </summary>
        int _currentVolume;

        /// <summary>
        /// 是否静音=》布尔值
        /// </summary>
        bool _isSilent;

        /// <summary>
        /// Created once in InitBass with a 200 ms interval and started by PlaySong after a
        /// successful play; its ticks drive timerUpdate_Tick.
        /// </summary>
        BASSTimer _updateTimer;
        string _searchText;
        int _pageIndex;
        /// <summary>
        /// Search source key, compared with the Tag of each musicMenu item to choose the text shown
        /// on labSelect.
        /// </summary>
        string _type;
        /// <summary>
        /// When true, timerUpdate_Tick returns on a stopped channel before resetting the play
        /// button or moving to another song.
        /// </summary>
        bool _playError;
        /// <summary>
        /// When a song ends, 0 plays the next song, 1 a random song and any other value replays the
        /// current one.
        /// </summary>
        int _playMode;
        /// <summary>
        /// While true, each tick leaves the progress bar, time label and lyrics untouched.
        /// </summary>
        bool _isDrag;
        string[] _txts;
        /// <summary>
        /// Start time in seconds of each lyric line, indexed in step with the labels in myLrcPanel;
        /// while null, no lyric scrolling happens.
        /// </summary>
        double[] _times;
        Lyric _lrc;
        /// <summary>
        /// Colour of every lyric line except the current one, which is drawn OrangeRed.
        /// </summary>
        readonly Color _lrcColor = Color.DarkCyan;
        int _currentLabelIndex = 0;
        /// <summary>
        /// Playback position in seconds plus the LrcTime offset, compared with _times to find the
        /// current lyric line.
        /// </summary>
        double _current;
        /// <summary>
        /// Song list that auto-advance picks from; while it is null or empty, a finished song is
        /// not followed by another.
        /// </summary>
        List<SongResult> _srList = new List<SongResult>();
        /// <summary>
        /// Stays true until InitControls finishes, so MainFrm_BackgroundImageChanged ignores the
        /// background image set while settings load.
        /// </summary>
        private bool _isInit = true;
        bool _isShowed;

        private IContainer components;
        private DSkinBaseControl panelBtm;
        private DuiButton btnVolume;
        private DuiLabel labPlayMode;
        private DuiButton btnChangeMode;
        private DuiLabel labTime;
        private DuiLabel labSongName;
        private DuiButton btnNext;
        private DuiButton btnPlay;
        private DuiButton btnPrev;
        private DSkinTrackBar timeProgress;
        private DSkinTrackBar trackVolume;
        private DSkinDragBar dSkinDragBar;
        private DSkinTabControl myMainTab;
        private DSkinTabBar dSkinTabBar1;
        private DSkinTabItem tabSearch;
        private DSkinTabItem tabFm;
        private DSkinTabItem dSkinTabItem1;
        private DSkinTabItem tabSuggest;
        private DSkinTabItem tabPlay;
        private DSkinTabItem dSkinTabItem2;
        private DSkinTabItem tabDown;
        private DSkinTabItem tabDownSetting;
        private DSkinTabPage dSkinTabPage7;
        private DSkinTabPage dSkinTabPage8;
        private DSkinTabPage dSkinTabPage6;
        private DSkinTabPage myLrcPanel;
        private DSkinTabPage dSkinTabPage3;
        private DSkinTabPage dSkinTabPage2;
        private DSkinTabPage mySearchPage;
        private DSkinTabItem dSkinTabItem3;
        private DSkinTabItem tabSetting;
        private DSkinButton btnSearch;
        private PictureBox picSong;
        private DSkinTabItem tabSkinSetting;
        private DSkinTabPage dSkinTabPage5;
        private DSkinContextMenuStrip musicMenu;
        private ToolStripMenuItem toolMenuWy;
        private ToolStripMenuItem toolMenuDx;
        private ToolStripMenuItem toolMenuMg;
        private ToolStripMenuItem toolMenuLl;
        private ToolStripMenuItem toolMenuQq;
        private ToolStripMenuItem toolMenuXm;
        private ToolStripMenuItem toolMenuTt;
        private ToolStripMenuItem toolMenuBd;
        private ToolStripMenuItem toolMenuKw;
        private ToolStripMenuItem toolMenuKg;
        private ToolStripMenuItem toolMenuDm;
        private ToolStripMenuItem toolMenuFs;
        private ToolStripMenuItem toolMenuPan;
        private ControlHost controlHost2;
        private DSkinDataGridView myDowngrid;
        private DSkinDataGridView myDownHistory;
        private ControlHost controlHost1;
        private DSkinPanel dSkinPanel1;
        private DSkinButton btnChangePath;
        private DSkinTextBox txtDownBase;
        private DSkinLabel dSkinLabel1;
        private DSkinPanel dSkinPanel2;
        private DSkinNumericUpDown txtDownMax;
        private DSkinLabel dSkinLabel2;
        private DSkinCheckBox chbDownInfo;
        private DSkinCheckBox chbDownPic;
        private DSkinCheckBox chbDownLrc;
        private DSkinPanel dSkinPanel3;
        private DSkinRadioButton rdbDown128;
        private DSkinLabel dSkinLabel3;
        private DSkinRadioButton rdbDownws;
        private DSkinRadioButton rdbDown320;
        private DSkinRadioButton rdbDown192;
        private DSkinPanel dSkinPanel4;
        private DSkinRadioButton rdbDownUser;
        private DSkinLabel dSkinLabel5;
        private DSkinRadioButton rdbDownAuto;
        private DSkinRadioButton rdbDownBase;
        private DSkinLabel dSkinLabel4;
        private DSkinLabel dSkinLabel6;
        private DSkinTextBox txtPathType;
        private DSkinPanel dSkinPanel5;
        private DSkinLabel dSkinLabel7;
        private DSkinTextBox txtNameType;
        private DSkinLabel dSkinLabel8;
        private DSkinRadioButton rdbNameAuto;
        private DSkinLabel dSkinLabel9;
        private DSkinRadioButton rdbNameUser;
        private DSkinContextMenuStrip gridMenu;
        private ToolStripMenuItem prevPageMenuItem;
        private ToolStripMenuItem nextPageMenuItem;
        private ToolStripMenuItem downQuickMenuItem;
        private ToolStripMenuItem copyNameMenuItem;
        private ToolStripMenuItem copyMenuItem;
        private ToolStripMenuItem qQ空间专用地址ToolStripMenuItem;
        private ToolStripMenuItem flac链接ToolStripMenuItem;
        private ToolStripMenuItem ape链接ToolStripMenuItem;
        private ToolStripMenuItem k链接ToolStripMenuItem;
        private ToolStripMenuItem k链接ToolStripMenuItem1;
        private ToolStripMenuItem k链接ToolStripMenuItem2;
        private ToolStripMenuItem 图片链接ToolStripMenuItem;
        private ToolStripMenuItem lRC地址ToolStripMenuItem;
        private ToolStripMenuItem 高品质视频ToolStripMenuItem;
        private ToolStripMenuItem 高清MVToolStripMenuItem;
        private ToolStripMenuItem downMenuItem;
        private ToolStripMenuItem 无损ToolStripMenuItem;
        private ToolStripMenuItem 无损品质ApeToolStripMenuItem;
        private ToolStripMenuItem 超品质320KToolStripMenuItem;
        private ToolStripMenuItem 高品质192KToolStripMenuItem;
        private ToolStripMenuItem 低品质128KToolStripMenuItem;
        private ToolStripMenuItem downAllMenuItem;
        private ToolStripMenuItem 优先FlacToolStripMenuItem;
        private ToolStripMenuItem 优先320KToolStripMenuItem;
        private ToolStripMenuItem 优先192KToolStripMenuItem;
        private ToolStripMenuItem 优先128KToolStripMenuItem;
        private ToolStripMenuItem searchArtistMenuItem;
        private ToolStripMenuItem searchAlbumMenuItem;
        private System.Windows.Forms.Timer timerDown;
        private ToolStripMenuItem ape优先ToolStripMenuItem;
        private DSkinPanel dSkinPanel7;
        private DSkinRadioButton rdbColorUser;
        private DSkinRadioButton rdbColorPicBtm;
        private DSkinLabel dSkinLabel11;
        private DSkinRadioButton rdbColorPic;
        private DSkinTrackBar trackColorOpacity;
        private DSkinLabel dSkinLabel12;
        private DSkinRadioButton rdbColorPicHeader;
        private DataGridViewTextBoxColumn Column11;
        private DataGridViewTextBoxColumn Column10;
        private DataGridViewTextBoxColumn Column9;
        private DataGridViewTextBoxColumn Column8;
        private DSkinContextMenuStrip downMenu;
        private ToolStripMenuItem pauseTaskMenu;
        private ToolStripMenuItem resumeTaskMenu;
        private ToolStripMenuItem deleteTaskMenu;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DSkinButton picLogo;
        private DSkinPanel panelSearch;
        private DSkinTextBox txtSearch;
        private DSkinPanel dSkinPanel9;
        private DSkinButton cmbSelect;
        private DSkinLabel labSelect;
        private DSkinPanel dSkinPanel10;
        private DSkinCheckBox chbCopy;
        private DSkinLabel dSkinLabel18;
        private DSkinLabel dSkinLabel10;
        private DSkinRadioButton rdbListen128;
        private DSkinRadioButton rdbListen192;
        private DSkinRadioButton rdbListen320;
        private DSkinRadioButton rdbListenws;
        private DSkinPanel dSkinPanel6;
        private DSkinLabel dSkinLabel15;
        private DSkinCheckBox chbProxy;
        private DSkinLabel dSkinLabel13;
        private DSkinTextBox txtIp;
        private DSkinLabel dSkinLabel14;
        private DSkinTextBox txtPort;
        private DSkinLabel dSkinLabel17;
        private DSkinTextBox txtUserName;
        private DSkinLabel dSkinLabel16;
        private DSkinTextBox txtPwd;
        private DSkinPanel dSkinPanel8;
        private DSkinCheckBox chbUpdate;
        private DSkinLabel dSkinLabel19;
        private ToolStripMenuItem toolMenuLr;
        private ToolStripMenuItem toolMenuEcho;
        private ToolStripMenuItem MenuItemSina;
        private DSkinPanel dSkinPanel11;
        private DSkinTextBox txtSignStr;
        private DSkinLabel dSkinLabel24;
        private ToolStripMenuItem toolMenuYyt;
        private ToolStripMenuItem toolMenuMiui;
        private ToolStripMenuItem toolMenuXmly;
        private DSkinPanel dSkinPanel12;
        private DSkinNumericUpDown txtLrcNum;
        private DSkinCheckBox chbEnableLrc;
        private DSkinLabel dSkinLabel20;
        private DSkinLabel dSkinLabel21;
        private ControlHost controlHost3;
        private DSkinDataGridView mySearchGrid;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column3;
        private DataGridViewTextBoxColumn Column4;
        private DataGridViewTextBoxColumn Column5;
        private DataGridViewTextBoxColumn Column6;
        private DSkinNumericUpDown txtLrcTime;
        private DSkinLabel dSkinLabel22;
        private DSkinCheckBox chbLrcAuto;
        private DSkinPanel dSkinPanel13;
        private DSkinLabel labAboutSoft;

        /// <summary>
        /// 构造
        /// </summary>
        public MainFrm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 加载事件
        /// </summary>
        /// <param name="sender">加载对象</param>
        /// <param name="e">事件参数</param>
        private void MainFrm_Load(object sender, EventArgs e)
        {
            // BASS must be ready before any stream is created. InitControls must run before the
            // update check, because that check reads chbUpdate, which InitControls sets from
            // UpdateSetting.
            InitBass();
            Xl.XL_Init();
            InitControls();

            // With checking disabled nothing more happens. Otherwise the check runs only when
            // LastCheck is more than one day old; for example, a check at 9:00 allows the next one
            // after 9:00 the following day.
            if (chbUpdate.Checked == false) return;
            //检测软件更新
            if (DateTime.Now - Settings.Default.LastCheck > new TimeSpan(1, 0, 0, 0, 0))
            {
                // Runs on a pool thread so the network request does not hold up the form while it
                // loads.
                ThreadPool.QueueUserWorkItem(delegate
                {
                    CheckUpdate();
                    // Saved after CheckUpdate returns whatever it found, because CheckUpdate
                    // catches its own exceptions.
                    Settings.Default.LastCheck = DateTime.Now;
                    Settings.Default.Save();
                });
            }
        }

        /// <summary>
        /// 初始化BASS
        /// </summary>
        private void InitBass()
        {
            try
            {
                // Registers the BASS.NET licence before any other BASS call is made.
                BassNet.Registration("user@example.com", "BASS_REGISTRATION_KEY");
                // Device -1 is the default output, opened at 44100 Hz and tied to this window's
                // handle. On failure only a message is shown and the timer is still created, so
                // PlaySong later gets a 0 stream and logs the BASS error code.
                if (!Bass.BASS_Init(-1, 44100, BASSInit.BASS_DEVICE_DEFAULT, Handle))
                {
                    MessageBox.Show("Bass_Init error!--请检查电脑的音频输出设备是否正常工作。");
                }
                else
                {
                    Bass.BASS_GetInfo(new BASS_INFO());
                }
                // The null check keeps repeated calls from adding a second Tick handler to the
                // same timer.
                if (_updateTimer == null)
                {
                    _updateTimer = new BASSTimer(200);
                    _updateTimer.Tick += timerUpdate_Tick;
                }
            }
            catch (Exception ex)
            {
                AddLog(ex.ToString());
            }
        }

        /// <summary>
        /// 刷新歌曲进度条
        /// </summary>
        /// <param name="sender">定时器</param>
        /// <param name="e">事件参数</param>
        private void timerUpdate_Tick(object sender, EventArgs e)
        {
            // Runs every 200 ms. The channel state decides between auto-advancing to another song
            // and refreshing the progress and lyrics.
            switch (Bass.BASS_ChannelIsActive(_stream))
            {
                case BASSActive.BASS_ACTIVE_STOPPED:
                    // A play error halts auto-advance here, before the play button image is reset.
                    if (_playError)
                        return;
                    {
                        //获取播放设置
                        timeProgress.Value = 0;
                        btnPlay.NormalImage = Resources.play;
                        btnPlay.HoverImage = Resources.playhover;
                        btnPlay.PressedImage = Resources.zanhover;

                        // With no song list there is nothing to advance to, so playback stays
                        // stopped.
                        if (_srList == null)
                            return;
                        if (_srList.Count <= 0)
                            return;
                        // In mode 1 with 20 songs, the next index is drawn from 0 to 19 by a
                        // Random seeded with the current millisecond.
                        switch (_playMode)
                        {
                            // Sequential mode hands off to the Next button handler, passing null
                            // event args.
                            case 0:
                                btnNext_MouseClick(btnNext, null);
                                break;
                            case 1:
                                Play(new Random(DateTime.Now.Millisecond).Next(0, _srList.Count));
                                break;
                            default:
                                // Repeat mode replays _currentPlayIndex, first resetting it to 0
                                // if it is greater than the list count.
                                if (_currentPlayIndex > _srList.Count)
                                    _currentPlayIndex = 0;
                                Play(_currentPlayIndex);
                                break;
                        }
                    }
                    break;
                case BASSActive.BASS_ACTIVE_PLAYING:
                    var position = Bass.BASS_ChannelGetPosition(_stream);
                    var length = Bass.BASS_ChannelGetLength(_stream);
                    // Scales the byte position to the bar's range with integer math, multiplying
                    // before dividing to keep precision. For example, Maximum 1000, position
                    // 2,000,000 and length 8,000,000 give 250.
                    var val = timeProgress.Maximum*position/length;
                    if (!_isDrag)
                    {
                        timeProgress.Value = (int) val;

                        var totalTime = Bass.BASS_ChannelBytes2Seconds(_stream, length);

                        var currentTime = Bass.BASS_ChannelBytes2Seconds(_stream, position);

                        // Shows elapsed and total time, both formatted with the MMSS pattern.
                        labTime.Text = Utils.FixTimespan(currentTime, "MMSS") + "/" + Utils.FixTimespan(totalTime, "MMSS");
                        // LrcTime shifts the lyric timing; for example, 30.0 s played with LrcTime
                        // 0.5 is compared against _times as 30.5 s.
                        _current = currentTime+Settings.Default.LrcTime;
                        // Lyric labels are changed through ControlThreadSafe, and any exception
                        // inside the block is caught and ignored.
                        ControlThreadSafe(myLrcPanel, delegate
                        {
                            try
                            {
                                if (_times != null)
                                {
                                    int num = 0;
                                    // Finds the label whose span from _times[i] up to _times[i+1]
                                    // contains _current, leaving the last label out of the search.
                                    // num becomes the shift that centres that label: half the
                                    // panel height, minus half the label height, minus its top.
                                    // For example, panel 400, label 30 and top 300 give 200 - 15 -
                                    // 300 = -115.
                                    for (int i = 0; i < myLrcPanel.Controls.Count; i++)
                                    {
                                        if (i != myLrcPanel.Controls.Count - 1 && _current >= _times[i] && _current < _times[i + 1])
                                        {
                                            _currentLabelIndex = i;
                                            num = myLrcPanel.Height/2 - myLrcPanel.Controls[i].Height/2 -
                                                  myLrcPanel.Controls[i].Top;
                                            break;
                                        }
                                    }
                                    // The first line is highlighted even when no scroll happens,
                                    // so it shows as current at the start of a song.
                                    if (_currentLabelIndex == 0)
                                    {
                                        myLrcPanel.Controls[_currentLabelIndex].ForeColor = Color.OrangeRed;
                                        myLrcPanel.Controls[_currentLabelIndex].Font = new Font("微软雅黑", 13.5f);
                                    }
                                    // num stays 0 when no span matched or the label is already
                                    // centred, and then nothing moves.
                                    if (num != 0)
                                    {
                                        // Every label except the last is recoloured and shifted by
                                        // the same amount, so the spacing between lines is kept.
                                        for (int i = 0; i < myLrcPanel.Controls.Count; i++)
                                        {
                                            if (i != myLrcPanel.Controls.Count - 1)
                                            {
                                                if (_currentLabelIndex == i)
                                                {
                                                    myLrcPanel.Controls[_currentLabelIndex].ForeColor =
                                                        Color.OrangeRed;
                                                    myLrcPanel.Controls[_currentLabelIndex].Font = new Font("微软雅黑",
                                                        13.5f);
                                                }
                                                else
                                                {
                                                    myLrcPanel.Controls[i].ForeColor = _lrcColor;
                                                    myLrcPanel.Controls[i].Font = new Font("微软雅黑", 12);
                                                }
                                                // Downward shifts, and jumps larger than 120 px, are
                                                // applied at once. Smaller upward shifts move by
                                                // num/(10 - LrcSpeed) per tick when EnableLrc is on.
                                                // For example, num -60 with LrcSpeed 4 moves -10 px
                                                // on this tick and -8 on the next (-50/6), so the
                                                // line eases towards the centre.
                                                myLrcPanel.Controls[i].Location = new Point(myLrcPanel.Controls[i].Location.X,
                                                    myLrcPanel.Controls[i].Location.Y +
                                                    ((num > 0 || Math.Abs(num) > 120)
                                                        ? num
                                                        : Settings.Default.EnableLrc
                                                            ? num/(10 - Settings.Default.LrcSpeed)
                                                            : num));
                                            }
                                        }
                                    }
                                }
                            }
                            catch (Exception)
                            {
                            }
                        });
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 播放歌曲
        /// </summary>
        /// <param name="url">歌曲URL</param>
        private bool PlaySong(string url)
        {
            // Returns true only when a stream was created and started. An empty URL returns false
            // before anything changes.
            if (string.IsNullOrEmpty(url)) return false;
            // BASS_Start resumes the output in case it was paused, so the new stream can be heard.
            if (Bass.BASS_ChannelIsActive(_stream) != BASSActive.BASS_ACTIVE_PLAYING)
                Bass.BASS_Start();

            // The previous stream is freed before the new one is created, so only one is loaded.
            Bass.BASS_StreamFree(_stream);

            // Only URLs containing http are streamed; any other URL returns false after the
            // previous stream has already been freed.
            if (url.Contains("http"))
                _stream = Bass.BASS_StreamCreateURL(url, 0, BASSFlag.BASS_DEFAULT, null, IntPtr.Zero);
            else
                return false;

            // A 0 handle means creation failed. Both that case and a failed play fall through to
            // logging the BASS error code.
            if (_stream != 0)
            {
                // Passing true restarts the channel from its beginning.
                if (Bass.BASS_ChannelPlay(_stream, true))
                {
                    _updateTimer.Start();
                    try
                    {
                        // Applies the saved 0 to 100 volume on BASS's 0 to 1 scale, for example 75
                        // becomes 0.75.
                        Bass.BASS_ChannelSetAttribute(_stream, BASSAttribute.BASS_ATTRIB_VOL, _currentVolume/100f);
                    }
                    catch (Exception ex)
                    {
                        AddLog(ex.ToString());
                    }
                    return true;
                }
            }
            AddLog(string.Format("Error={0}", Bass.BASS_ErrorGetCode()));
            return false;
        }

        /// <summary>
        /// 检测软件更新
        /// </summary>
        private void CheckUpdate()
        {
            // Any failure, whether in the request, the JSON or the browser launch, is caught and
            // the check simply ends.
            try
            {
                string html = CommonHelper.GetHtmlContent(new Uri(new Uri(Settings.Default.MusicServer), "ver.html").AbsoluteUri,Encoding.UTF8,"GET");
                if (String.IsNullOrEmpty(html))
                    return;
                var json = (JObject)JsonConvert.DeserializeObject(html);
                if (Convert.ToDouble(json["Verson"]) <= Convert.ToDouble(Application.ProductVersion.Substring(0, 3)))
                    return;
                Uri downUrl;
                // The download link must parse as an absolute http or https URI before it is
                // offered or opened.
                if (!Uri.TryCreate((json["DownUrl"]).ToString(), UriKind.Absolute, out downUrl) ||
                    (downUrl.Scheme != Uri.UriSchemeHttp && downUrl.Scheme != Uri.UriSchemeHttps))
                    return;
                // The Info text from the JSON is shown in the prompt; any answer other than Yes
                // ends the check.
                if (MessageBox.Show(this, "发现新的版本，是否更新?\r\n\r\n" + json["Info"], "提示",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Information) != DialogResult.Yes) return;

                try
                {
                    // Opens the link in the default browser, and falls back to Internet Explorer
                    // if that launch throws.
                    Process.Start(CommonHelper.GetDefaultWebBrowserFilePath(), downUrl.AbsoluteUri);
                }
                catch (Exception)
                {
                    Process.Start("iexplore.exe", downUrl.AbsoluteUri);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 界面控件初始化
        /// </summary>
        private void InitControls()
        {
            // Each tab starts with its normal-state icon.
            tabFm.Image = MyPicture.IconFmNormal;
            tabPlay.Image = MyPicture.IconPlayNormal;
            tabSuggest.Image = MyPicture.IconJxNormal;
            tabSearch.Image = MyPicture.IconMusicNormal;
            tabSetting.Image = MyPicture.IconSettingNormal;
            tabDown.Image = MyPicture.IconDownManagerNormal;
            tabSkinSetting.Image= MyPicture.IconSkinSettingNormal;
            tabDownSetting.Image= MyPicture.IconDownSettingNormal;
            // Hides the image column of each grid menu item's drop-down; the casts expect every
            // top-level item to be a ToolStripMenuItem.
            foreach (var t in gridMenu.Items)
            {
                ((ToolStripDropDownMenu)((ToolStripMenuItem)t).DropDown).ShowImageMargin = false;
            }
            // A saved background image is loaded only if its file still exists. Setting it raises
            // BackgroundImageChanged, which MainFrm_BackgroundImageChanged ignores while _isInit
            // is true.
            if (!string.IsNullOrEmpty(Settings.Default.BackImagePath)&&File.Exists(Settings.Default.BackImagePath))
                BackgroundImage = Image.FromFile(Settings.Default.BackImagePath);
            // Volume and play mode are restored here, before any playback can start.
            _currentVolume = Settings.Default.LastVolume;
            trackVolume.Value = _currentVolume;

            _playMode = Settings.Default.LastPlayMode;
            InitPlayMode();

            _type = Settings.Default.SearchType;
            // Each item whose Tag matches the saved type sets labSelect's text; with no match, the
            // label keeps its design-time text.
            for (var i = 0; i < musicMenu.Items.Count; i++)
            {
                if (musicMenu.Items[i].Tag.ToString() == _type)
                {
                    labSelect.Text = musicMenu.Items[i].Text;
                }
            }
            // When a specific stored DownBase value is found, a notice is shown and the path box
            // displays a Music folder under the program directory instead of the stored value.
            if (Settings.Default.DownBase == "NorsaZo")
            {
                MessageBox.Show("本软件完全免费，没有许可任何人不得通过任何渠道出售或者收费。如果您从淘宝或者任何其他渠道购买的本软件，请立刻申请退款、打差评。" +
                                "\r\n                                                                             By Renvoza"
                    ,"提示", MessageBoxButtons.OK,MessageBoxIcon.Information);
                txtDownBase.Text = "程序根目录\\Music";
            }
            else
                txtDownBase.Text = Settings.Default.DownBase;

            txtDownMax.Value = Settings.Default.DownMax;

            chbDownLrc.Checked = Settings.Default.DownLrc;
            chbDownPic.Checked = Settings.Default.DownPic;
            chbDownInfo.Checked = Settings.Default.DownInfo;

            // PathChoose 0, 1 and 2 each check one of the three path radios; any other value
            // leaves all of them unchecked. The quality and colour mode radios below follow the
            // same pattern.
            rdbDownBase.Checked = Settings.Default.PathChoose == 0;
            rdbDownAuto.Checked = Settings.Default.PathChoose == 1;
            rdbDownUser.Checked = Settings.Default.PathChoose == 2;

            txtPathType.Text = Settings.Default.PathType;
            rdbNameAuto.Checked = Settings.Default.NameChoose == 0;
            rdbNameUser.Checked = Settings.Default.NameChoose == 1;
            txtNameType.Text = Settings.Default.NameType;
            txtIp.Text = Settings.Default.ProxyIp;
            txtPort.Text = Settings.Default.ProxyPort;
            txtUserName.Text = Settings.Default.ProxyName;
            txtPwd.Text = Settings.Default.ProxyPwd;
            // Checked after the proxy fields are filled, as its handler copies them.
            chbProxy.Checked = Settings.Default.UseProxy;
            txtSignStr.Text = Settings.Default.UserSign;
            rdbDown128.Checked = Settings.Default.DownQuality == 0;//128kmp3
            rdbDown192.Checked = Settings.Default.DownQuality == 1;//192kmp3
            rdbDown320.Checked = Settings.Default.DownQuality == 2;//320kmp3
            rdbDownws.Checked = Settings.Default.DownQuality == 3;//无损品质
            rdbListen128.Checked = Settings.Default.ListenQuality == 0;//128kmp3
            rdbListen192.Checked = Settings.Default.ListenQuality == 1;//192kmp3
            rdbListen320.Checked = Settings.Default.ListenQuality == 2;//320kmp3
            rdbListenws.Checked = Settings.Default.ListenQuality == 3;//无损品质
            rdbColorUser.Checked = Settings.Default.MainColorMode == 0;//自定义颜色
            rdbColorPic.Checked = Settings.Default.MainColorMode == 1;//使用图片
            rdbColorPicHeader.Checked = Settings.Default.MainColorMode == 2;//图片色调平均值
            rdbColorPicBtm.Checked = Settings.Default.MainColorMode == 3;//第二张图片
            trackColorOpacity.Value = Settings.Default.ColorOpacity;
            chbCopy.Checked = Settings.Default.CopySetting;
            chbUpdate.Checked = Settings.Default.UpdateSetting;

            chbEnableLrc.Checked = Settings.Default.EnableLrc;
            txtLrcNum.Value = Settings.Default.LrcSpeed;
            chbLrcAuto.Checked = Settings.Default.LrcAuto;
            txtLrcTime.Value = (decimal) Settings.Default.LrcTime;
            // Colours are applied once here, directly, while _isInit is still true.
            ChangeBackColor();
            // From here on, background image changes re-run the custom colour handler.
            _isInit = false;
            // When this option is on, the clipboard text is put into the search box at start-up.
            if (chbCopy.Checked)
            {
                txtSearch.Text = Clipboard.GetText();
            }
            // Focus goes to the search box so the user can type at once.
            ActiveControl = txtSearch;
            txtSearch.Focus();
        }

        /// <summary>
        /// Once start-up is over, a background image change re-applies colours through the custom
        /// colour handler, passing null event args.
        /// </summary>
        private void MainFrm_BackgroundImageChanged(object sender, EventArgs e)
        {
            if (!_isInit)
                this.rdbColorUser_CheckedChanged(rdbColorUser,null);
        }
    }
}
