using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DSkin.Controls;
using DSkin.DirectUI;

namespace MiviVio
{
    partial class MainFrm
    {
        /// <summary>
        /// Creates and places every control of the window, with the menus whose item Tags the
        /// handlers switch on, and wires each handler to its event. The fields are declared in
        /// MainFrm.cs and Dispose is in MainFrm.SettingsAndTasks.cs.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.dSkinDragBar = new DSkinDragBar();
            this.picLogo = new DSkinButton();
            this.dSkinPanel9 = new DSkinPanel();
            this.labSelect = new DSkinLabel();
            this.cmbSelect = new DSkinButton();
            this.panelSearch = new DSkinPanel();
            this.txtSearch = new DSkinTextBox();
            this.btnSearch = new DSkinButton();
            this.dSkinTabBar1 = new DSkinTabBar();
            this.dSkinTabItem1 = new DSkinTabItem();
            this.tabSearch = new DSkinTabItem();
            this.tabFm = new DSkinTabItem();
            this.tabSuggest = new DSkinTabItem();
            this.tabPlay = new DSkinTabItem();
            this.dSkinTabItem2 = new DSkinTabItem();
            this.tabDown = new DSkinTabItem();
            this.tabDownSetting = new DSkinTabItem();
            this.dSkinTabItem3 = new DSkinTabItem();
            this.tabSetting = new DSkinTabItem();
            this.tabSkinSetting = new DSkinTabItem();
            this.myMainTab = new DSkinTabControl();
            this.mySearchPage = new DSkinTabPage();
            this.dSkinTabPage7 = new DSkinTabPage();
            this.dSkinTabPage8 = new DSkinTabPage();
            this.myLrcPanel = new DSkinTabPage();
            this.dSkinTabPage6 = new DSkinTabPage();
            this.dSkinTabPage3 = new DSkinTabPage();
            this.dSkinTabPage2 = new DSkinTabPage();
            this.dSkinTabPage5 = new DSkinTabPage();
            this.controlHost3 = new ControlHost();
            this.mySearchGrid = new DSkinDataGridView();
            this.controlHost1 = new ControlHost();
            this.myDownHistory = new DSkinDataGridView();
            this.controlHost2 = new ControlHost();
            this.myDowngrid = new DSkinDataGridView();
            this.dSkinPanel1 = new DSkinPanel();
            this.dSkinLabel1 = new DSkinLabel();
            this.txtDownBase = new DSkinTextBox();
            this.btnChangePath = new DSkinButton();
            this.dSkinPanel2 = new DSkinPanel();
            this.dSkinLabel2 = new DSkinLabel();
            this.txtDownMax = new DSkinNumericUpDown();
            this.chbDownLrc = new DSkinCheckBox();
            this.chbDownPic = new DSkinCheckBox();
            this.chbDownInfo = new DSkinCheckBox();
            this.dSkinPanel3 = new DSkinPanel();
            this.dSkinLabel3 = new DSkinLabel();
            this.rdbDown128 = new DSkinRadioButton();
            this.rdbDown192 = new DSkinRadioButton();
            this.rdbDown320 = new DSkinRadioButton();
            this.rdbDownws = new DSkinRadioButton();
            this.dSkinPanel4 = new DSkinPanel();
            this.dSkinLabel4 = new DSkinLabel();
            this.rdbDownBase = new DSkinRadioButton();
            this.rdbDownAuto = new DSkinRadioButton();
            this.rdbDownUser = new DSkinRadioButton();
            this.txtPathType = new DSkinTextBox();
            this.dSkinLabel5 = new DSkinLabel();
            this.dSkinLabel6 = new DSkinLabel();
            this.dSkinPanel5 = new DSkinPanel();
            this.dSkinLabel7 = new DSkinLabel();
            this.rdbNameAuto = new DSkinRadioButton();
            this.rdbNameUser = new DSkinRadioButton();
            this.txtNameType = new DSkinTextBox();
            this.dSkinLabel8 = new DSkinLabel();
            this.dSkinLabel9 = new DSkinLabel();
            this.dSkinPanel10 = new DSkinPanel();
            this.dSkinLabel10 = new DSkinLabel();
            this.rdbListen128 = new DSkinRadioButton();
            this.rdbListen192 = new DSkinRadioButton();
            this.rdbListen320 = new DSkinRadioButton();
            this.rdbListenws = new DSkinRadioButton();
            this.dSkinLabel18 = new DSkinLabel();
            this.chbCopy = new DSkinCheckBox();
            this.dSkinPanel6 = new DSkinPanel();
            this.dSkinLabel15 = new DSkinLabel();
            this.chbProxy = new DSkinCheckBox();
            this.dSkinLabel13 = new DSkinLabel();
            this.txtIp = new DSkinTextBox();
            this.dSkinLabel14 = new DSkinLabel();
            this.txtPort = new DSkinTextBox();
            this.dSkinLabel17 = new DSkinLabel();
            this.txtUserName = new DSkinTextBox();
            this.dSkinLabel16 = new DSkinLabel();
            this.txtPwd = new DSkinTextBox();
            this.dSkinPanel8 = new DSkinPanel();
            this.dSkinLabel19 = new DSkinLabel();
            this.chbUpdate = new DSkinCheckBox();
            this.dSkinPanel11 = new DSkinPanel();
            this.dSkinLabel24 = new DSkinLabel();
            this.txtSignStr = new DSkinTextBox();
            this.dSkinPanel12 = new DSkinPanel();
            this.dSkinLabel20 = new DSkinLabel();
            this.chbEnableLrc = new DSkinCheckBox();
            this.dSkinLabel21 = new DSkinLabel();
            this.txtLrcNum = new DSkinNumericUpDown();
            this.chbLrcAuto = new DSkinCheckBox();
            this.dSkinLabel22 = new DSkinLabel();
            this.txtLrcTime = new DSkinNumericUpDown();
            this.dSkinPanel13 = new DSkinPanel();
            this.labAboutSoft = new DSkinLabel();
            this.dSkinPanel7 = new DSkinPanel();
            this.dSkinLabel11 = new DSkinLabel();
            this.rdbColorUser = new DSkinRadioButton();
            this.rdbColorPic = new DSkinRadioButton();
            this.rdbColorPicHeader = new DSkinRadioButton();
            this.rdbColorPicBtm = new DSkinRadioButton();
            this.dSkinLabel12 = new DSkinLabel();
            this.trackColorOpacity = new DSkinTrackBar();
            this.panelBtm = new DSkinBaseControl();
            this.picSong = new PictureBox();
            this.btnPrev = new DuiButton();
            this.btnPlay = new DuiButton();
            this.btnNext = new DuiButton();
            this.labSongName = new DuiLabel();
            this.timeProgress = new DSkinTrackBar();
            this.labTime = new DuiLabel();
            this.btnChangeMode = new DuiButton();
            this.labPlayMode = new DuiLabel();
            this.btnVolume = new DuiButton();
            this.trackVolume = new DSkinTrackBar();
            this.musicMenu = new DSkinContextMenuStrip();
            this.gridMenu = new DSkinContextMenuStrip();
            this.downMenu = new DSkinContextMenuStrip();
            this.toolMenuWy = new ToolStripMenuItem();
            this.toolMenuDx = new ToolStripMenuItem();
            this.toolMenuMg = new ToolStripMenuItem();
            this.toolMenuLl = new ToolStripMenuItem();
            this.toolMenuQq = new ToolStripMenuItem();
            this.toolMenuXm = new ToolStripMenuItem();
            this.toolMenuTt = new ToolStripMenuItem();
            this.toolMenuBd = new ToolStripMenuItem();
            this.toolMenuKw = new ToolStripMenuItem();
            this.toolMenuKg = new ToolStripMenuItem();
            this.toolMenuDm = new ToolStripMenuItem();
            this.toolMenuFs = new ToolStripMenuItem();
            this.toolMenuPan = new ToolStripMenuItem();
            this.toolMenuLr = new ToolStripMenuItem();
            this.toolMenuEcho = new ToolStripMenuItem();
            this.MenuItemSina = new ToolStripMenuItem();
            this.toolMenuYyt = new ToolStripMenuItem();
            this.toolMenuMiui = new ToolStripMenuItem();
            this.toolMenuXmly = new ToolStripMenuItem();
            this.prevPageMenuItem = new ToolStripMenuItem();
            this.nextPageMenuItem = new ToolStripMenuItem();
            this.downQuickMenuItem = new ToolStripMenuItem();
            this.copyNameMenuItem = new ToolStripMenuItem();
            this.qQ空间专用地址ToolStripMenuItem = new ToolStripMenuItem();
            this.flac链接ToolStripMenuItem = new ToolStripMenuItem();
            this.ape链接ToolStripMenuItem = new ToolStripMenuItem();
            this.k链接ToolStripMenuItem = new ToolStripMenuItem();
            this.k链接ToolStripMenuItem1 = new ToolStripMenuItem();
            this.k链接ToolStripMenuItem2 = new ToolStripMenuItem();
            this.图片链接ToolStripMenuItem = new ToolStripMenuItem();
            this.lRC地址ToolStripMenuItem = new ToolStripMenuItem();
            this.高品质视频ToolStripMenuItem = new ToolStripMenuItem();
            this.高清MVToolStripMenuItem = new ToolStripMenuItem();
            this.copyMenuItem = new ToolStripMenuItem();
            this.无损ToolStripMenuItem = new ToolStripMenuItem();
            this.无损品质ApeToolStripMenuItem = new ToolStripMenuItem();
            this.超品质320KToolStripMenuItem = new ToolStripMenuItem();
            this.高品质192KToolStripMenuItem = new ToolStripMenuItem();
            this.低品质128KToolStripMenuItem = new ToolStripMenuItem();
            this.downMenuItem = new ToolStripMenuItem();
            this.优先FlacToolStripMenuItem = new ToolStripMenuItem();
            this.ape优先ToolStripMenuItem = new ToolStripMenuItem();
            this.优先320KToolStripMenuItem = new ToolStripMenuItem();
            this.优先192KToolStripMenuItem = new ToolStripMenuItem();
            this.优先128KToolStripMenuItem = new ToolStripMenuItem();
            this.downAllMenuItem = new ToolStripMenuItem();
            this.searchArtistMenuItem = new ToolStripMenuItem();
            this.searchAlbumMenuItem = new ToolStripMenuItem();
            this.pauseTaskMenu = new ToolStripMenuItem();
            this.resumeTaskMenu = new ToolStripMenuItem();
            this.deleteTaskMenu = new ToolStripMenuItem();
            this.Column1 = new DataGridViewTextBoxColumn();
            this.Column2 = new DataGridViewTextBoxColumn();
            this.Column3 = new DataGridViewTextBoxColumn();
            this.Column4 = new DataGridViewTextBoxColumn();
            this.Column5 = new DataGridViewTextBoxColumn();
            this.Column6 = new DataGridViewTextBoxColumn();
            this.Column8 = new DataGridViewTextBoxColumn();
            this.Column9 = new DataGridViewTextBoxColumn();
            this.Column10 = new DataGridViewTextBoxColumn();
            this.Column11 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            this.timerDown = new Timer(this.components);
            this.SuspendLayout();
            // dSkinDragBar
            this.dSkinDragBar.Controls.Add(this.picLogo);
            this.dSkinDragBar.Controls.Add(this.dSkinPanel9);
            this.dSkinDragBar.Controls.Add(this.panelSearch);
            this.dSkinDragBar.Controls.Add(this.btnSearch);
            this.dSkinDragBar.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.dSkinDragBar.Location = new Point(0, 0);
            this.dSkinDragBar.Name = "dSkinDragBar";
            this.dSkinDragBar.Size = new Size(1000, 60);
            // picLogo
            this.picLogo.Location = new Point(10, 12);
            this.picLogo.Name = "picLogo";
            this.picLogo.Size = new Size(120, 36);
            this.picLogo.Text = "MiviVio";
            this.picLogo.Click += this.picLogo_Click;
            // dSkinPanel9
            this.dSkinPanel9.Controls.Add(this.labSelect);
            this.dSkinPanel9.Controls.Add(this.cmbSelect);
            this.dSkinPanel9.BorderStyle = BorderStyle.FixedSingle;
            this.dSkinPanel9.Location = new Point(250, 16);
            this.dSkinPanel9.Name = "dSkinPanel9";
            this.dSkinPanel9.Size = new Size(140, 28);
            // labSelect
            this.labSelect.TextAlign = ContentAlignment.MiddleCenter;
            this.labSelect.Location = new Point(0, 0);
            this.labSelect.Name = "labSelect";
            this.labSelect.Size = new Size(110, 26);
            this.labSelect.Text = "网易云音乐";
            // cmbSelect
            this.cmbSelect.Location = new Point(110, 0);
            this.cmbSelect.Name = "cmbSelect";
            this.cmbSelect.Size = new Size(28, 26);
            this.cmbSelect.Text = "▼";
            this.cmbSelect.Click += this.cmbSelect_Click;
            // panelSearch
            this.panelSearch.Controls.Add(this.txtSearch);
            this.panelSearch.Location = new Point(395, 16);
            this.panelSearch.Name = "panelSearch";
            this.panelSearch.Size = new Size(320, 28);
            // txtSearch
            this.txtSearch.Dock = DockStyle.Fill;
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.KeyDown += this.txtSearch_KeyDown;
            // btnSearch
            this.btnSearch.Location = new Point(720, 16);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new Size(70, 28);
            this.btnSearch.Text = "搜索";
            this.btnSearch.Click += this.btnSearch_Click;
            // dSkinTabBar1
            this.dSkinTabBar1.Controls.Add(this.dSkinTabItem1);
            this.dSkinTabBar1.Controls.Add(this.tabSearch);
            this.dSkinTabBar1.Controls.Add(this.tabFm);
            this.dSkinTabBar1.Controls.Add(this.tabSuggest);
            this.dSkinTabBar1.Controls.Add(this.tabPlay);
            this.dSkinTabBar1.Controls.Add(this.dSkinTabItem2);
            this.dSkinTabBar1.Controls.Add(this.tabDown);
            this.dSkinTabBar1.Controls.Add(this.tabDownSetting);
            this.dSkinTabBar1.Controls.Add(this.dSkinTabItem3);
            this.dSkinTabBar1.Controls.Add(this.tabSetting);
            this.dSkinTabBar1.Controls.Add(this.tabSkinSetting);
            this.dSkinTabBar1.TabControl = this.myMainTab;
            this.dSkinTabBar1.Location = new Point(0, 60);
            this.dSkinTabBar1.Name = "dSkinTabBar1";
            this.dSkinTabBar1.Size = new Size(130, 520);
            // dSkinTabItem1
            this.dSkinTabItem1.Enabled = false;
            this.dSkinTabItem1.Location = new Point(0, 0);
            this.dSkinTabItem1.Name = "dSkinTabItem1";
            this.dSkinTabItem1.Size = new Size(130, 30);
            this.dSkinTabItem1.Text = "在线音乐";
            // tabSearch
            this.tabSearch.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.tabSearch.Location = new Point(0, 30);
            this.tabSearch.Name = "tabSearch";
            this.tabSearch.Size = new Size(130, 40);
            this.tabSearch.Text = "音乐搜索";
            // tabFm
            this.tabFm.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.tabFm.Location = new Point(0, 70);
            this.tabFm.Name = "tabFm";
            this.tabFm.Size = new Size(130, 40);
            this.tabFm.Text = "私人电台";
            // tabSuggest
            this.tabSuggest.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.tabSuggest.Location = new Point(0, 110);
            this.tabSuggest.Name = "tabSuggest";
            this.tabSuggest.Size = new Size(130, 40);
            this.tabSuggest.Text = "精选推荐";
            // tabPlay
            this.tabPlay.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.tabPlay.Location = new Point(0, 150);
            this.tabPlay.Name = "tabPlay";
            this.tabPlay.Size = new Size(130, 40);
            this.tabPlay.Text = "正在播放";
            // dSkinTabItem2
            this.dSkinTabItem2.Enabled = false;
            this.dSkinTabItem2.Location = new Point(0, 190);
            this.dSkinTabItem2.Name = "dSkinTabItem2";
            this.dSkinTabItem2.Size = new Size(130, 30);
            this.dSkinTabItem2.Text = "我的下载";
            // tabDown
            this.tabDown.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.tabDown.Location = new Point(0, 220);
            this.tabDown.Name = "tabDown";
            this.tabDown.Size = new Size(130, 40);
            this.tabDown.Text = "下载管理";
            // tabDownSetting
            this.tabDownSetting.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.tabDownSetting.Location = new Point(0, 260);
            this.tabDownSetting.Name = "tabDownSetting";
            this.tabDownSetting.Size = new Size(130, 40);
            this.tabDownSetting.Text = "下载设置";
            // dSkinTabItem3
            this.dSkinTabItem3.Enabled = false;
            this.dSkinTabItem3.Location = new Point(0, 300);
            this.dSkinTabItem3.Name = "dSkinTabItem3";
            this.dSkinTabItem3.Size = new Size(130, 30);
            this.dSkinTabItem3.Text = "设置";
            // tabSetting
            this.tabSetting.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.tabSetting.Location = new Point(0, 330);
            this.tabSetting.Name = "tabSetting";
            this.tabSetting.Size = new Size(130, 40);
            this.tabSetting.Text = "软件设置";
            // tabSkinSetting
            this.tabSkinSetting.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.tabSkinSetting.Location = new Point(0, 370);
            this.tabSkinSetting.Name = "tabSkinSetting";
            this.tabSkinSetting.Size = new Size(130, 40);
            this.tabSkinSetting.Text = "皮肤设置";
            // myMainTab
            this.myMainTab.Controls.Add(this.mySearchPage);
            this.myMainTab.Controls.Add(this.dSkinTabPage7);
            this.myMainTab.Controls.Add(this.dSkinTabPage8);
            this.myMainTab.Controls.Add(this.myLrcPanel);
            this.myMainTab.Controls.Add(this.dSkinTabPage6);
            this.myMainTab.Controls.Add(this.dSkinTabPage3);
            this.myMainTab.Controls.Add(this.dSkinTabPage2);
            this.myMainTab.Controls.Add(this.dSkinTabPage5);
            this.myMainTab.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.myMainTab.Location = new Point(130, 60);
            this.myMainTab.Name = "myMainTab";
            this.myMainTab.Size = new Size(870, 520);
            // mySearchPage
            this.mySearchPage.Controls.Add(this.controlHost3);
            this.mySearchPage.Name = "mySearchPage";
            this.mySearchPage.Text = "音乐搜索";
            // dSkinTabPage7
            this.dSkinTabPage7.Name = "dSkinTabPage7";
            this.dSkinTabPage7.Text = "私人电台";
            // dSkinTabPage8
            this.dSkinTabPage8.Name = "dSkinTabPage8";
            this.dSkinTabPage8.Text = "精选推荐";
            // myLrcPanel
            this.myLrcPanel.Name = "myLrcPanel";
            this.myLrcPanel.Text = "正在播放";
            // dSkinTabPage6
            this.dSkinTabPage6.Controls.Add(this.controlHost1);
            this.dSkinTabPage6.Controls.Add(this.controlHost2);
            this.dSkinTabPage6.Name = "dSkinTabPage6";
            this.dSkinTabPage6.Text = "下载管理";
            // dSkinTabPage3
            this.dSkinTabPage3.Controls.Add(this.dSkinPanel1);
            this.dSkinTabPage3.Controls.Add(this.dSkinPanel2);
            this.dSkinTabPage3.Controls.Add(this.dSkinPanel3);
            this.dSkinTabPage3.Controls.Add(this.dSkinPanel4);
            this.dSkinTabPage3.Controls.Add(this.dSkinPanel5);
            this.dSkinTabPage3.Name = "dSkinTabPage3";
            this.dSkinTabPage3.Text = "下载设置";
            // dSkinTabPage2
            this.dSkinTabPage2.Controls.Add(this.dSkinPanel10);
            this.dSkinTabPage2.Controls.Add(this.dSkinPanel6);
            this.dSkinTabPage2.Controls.Add(this.dSkinPanel8);
            this.dSkinTabPage2.Controls.Add(this.dSkinPanel11);
            this.dSkinTabPage2.Controls.Add(this.dSkinPanel12);
            this.dSkinTabPage2.Controls.Add(this.dSkinPanel13);
            this.dSkinTabPage2.Name = "dSkinTabPage2";
            this.dSkinTabPage2.Text = "软件设置";
            // dSkinTabPage5
            this.dSkinTabPage5.Controls.Add(this.dSkinPanel7);
            this.dSkinTabPage5.Name = "dSkinTabPage5";
            this.dSkinTabPage5.Text = "皮肤设置";
            // controlHost3
            this.controlHost3.Controls.Add(this.mySearchGrid);
            this.controlHost3.Dock = DockStyle.Fill;
            this.controlHost3.Name = "controlHost3";
            // mySearchGrid
            this.mySearchGrid.Columns.AddRange(new DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4,
            this.Column5,
            this.Column6});
            this.mySearchGrid.AllowUserToAddRows = false;
            this.mySearchGrid.AllowUserToDeleteRows = false;
            this.mySearchGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.mySearchGrid.Dock = DockStyle.Fill;
            this.mySearchGrid.ReadOnly = true;
            this.mySearchGrid.RowHeadersVisible = false;
            this.mySearchGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.mySearchGrid.Name = "mySearchGrid";
            this.mySearchGrid.CellContentDoubleClick += this.mySearchGrid_CellContentDoubleClick;
            this.mySearchGrid.MouseDown += this.mySearchGrid_MouseDown;
            // Column1
            this.Column1.FillWeight = 30F;
            this.Column1.HeaderText = "序号";
            this.Column1.Name = "Column1";
            // Column2
            this.Column2.FillWeight = 100F;
            this.Column2.HeaderText = "歌手";
            this.Column2.Name = "Column2";
            // Column3
            this.Column3.FillWeight = 120F;
            this.Column3.HeaderText = "歌曲";
            this.Column3.Name = "Column3";
            // Column4
            this.Column4.FillWeight = 100F;
            this.Column4.HeaderText = "专辑";
            this.Column4.Name = "Column4";
            // Column5
            this.Column5.FillWeight = 60F;
            this.Column5.HeaderText = "信息";
            this.Column5.Name = "Column5";
            // Column6
            this.Column6.FillWeight = 60F;
            this.Column6.HeaderText = "音质";
            this.Column6.Name = "Column6";
            // controlHost1
            this.controlHost1.Controls.Add(this.myDownHistory);
            this.controlHost1.Dock = DockStyle.Fill;
            this.controlHost1.Name = "controlHost1";
            // myDownHistory
            this.myDownHistory.Columns.AddRange(new DataGridViewColumn[] {
            this.Column8,
            this.Column9,
            this.Column10,
            this.Column11});
            this.myDownHistory.AllowUserToAddRows = false;
            this.myDownHistory.AllowUserToDeleteRows = false;
            this.myDownHistory.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.myDownHistory.Dock = DockStyle.Fill;
            this.myDownHistory.ReadOnly = true;
            this.myDownHistory.RowHeadersVisible = false;
            this.myDownHistory.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.myDownHistory.Name = "myDownHistory";
            this.myDownHistory.CellMouseDoubleClick += this.myDownHistory_CellMouseDoubleClick;
            // Column8
            this.Column8.FillWeight = 100F;
            this.Column8.HeaderText = "歌曲";
            this.Column8.Name = "Column8";
            // Column9
            this.Column9.FillWeight = 100F;
            this.Column9.HeaderText = "歌手";
            this.Column9.Name = "Column9";
            // Column10
            this.Column10.FillWeight = 100F;
            this.Column10.HeaderText = "专辑";
            this.Column10.Name = "Column10";
            // Column11
            this.Column11.FillWeight = 150F;
            this.Column11.HeaderText = "保存目录";
            this.Column11.Name = "Column11";
            // controlHost2
            this.controlHost2.Controls.Add(this.myDowngrid);
            this.controlHost2.Dock = DockStyle.Top;
            this.controlHost2.Name = "controlHost2";
            this.controlHost2.Size = new Size(862, 240);
            // myDowngrid
            this.myDowngrid.Columns.AddRange(new DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn5,
            this.dataGridViewTextBoxColumn4,
            this.dataGridViewTextBoxColumn2});
            this.myDowngrid.AllowUserToAddRows = false;
            this.myDowngrid.AllowUserToDeleteRows = false;
            this.myDowngrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.myDowngrid.Dock = DockStyle.Fill;
            this.myDowngrid.ReadOnly = true;
            this.myDowngrid.RowHeadersVisible = false;
            this.myDowngrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.myDowngrid.Name = "myDowngrid";
            this.myDowngrid.MouseDown += this.myDowngrid_MouseDown;
            // dataGridViewTextBoxColumn5
            this.dataGridViewTextBoxColumn5.FillWeight = 200F;
            this.dataGridViewTextBoxColumn5.HeaderText = "歌曲";
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            // dataGridViewTextBoxColumn4
            this.dataGridViewTextBoxColumn4.FillWeight = 60F;
            this.dataGridViewTextBoxColumn4.HeaderText = "速度";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            // dataGridViewTextBoxColumn2
            this.dataGridViewTextBoxColumn2.FillWeight = 60F;
            this.dataGridViewTextBoxColumn2.HeaderText = "状态";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            // dSkinPanel1
            this.dSkinPanel1.Controls.Add(this.dSkinLabel1);
            this.dSkinPanel1.Controls.Add(this.txtDownBase);
            this.dSkinPanel1.Controls.Add(this.btnChangePath);
            this.dSkinPanel1.Location = new Point(10, 10);
            this.dSkinPanel1.Name = "dSkinPanel1";
            this.dSkinPanel1.Size = new Size(820, 40);
            // dSkinLabel1
            this.dSkinLabel1.AutoSize = true;
            this.dSkinLabel1.Location = new Point(0, 10);
            this.dSkinLabel1.Name = "dSkinLabel1";
            this.dSkinLabel1.Text = "下载目录：";
            // txtDownBase
            this.txtDownBase.Location = new Point(100, 7);
            this.txtDownBase.Name = "txtDownBase";
            this.txtDownBase.Size = new Size(500, 23);
            // btnChangePath
            this.btnChangePath.Location = new Point(610, 5);
            this.btnChangePath.Name = "btnChangePath";
            this.btnChangePath.Size = new Size(90, 28);
            this.btnChangePath.Text = "更改目录";
            this.btnChangePath.Click += this.btnChangePath_Click;
            // dSkinPanel2
            this.dSkinPanel2.Controls.Add(this.dSkinLabel2);
            this.dSkinPanel2.Controls.Add(this.txtDownMax);
            this.dSkinPanel2.Controls.Add(this.chbDownLrc);
            this.dSkinPanel2.Controls.Add(this.chbDownPic);
            this.dSkinPanel2.Controls.Add(this.chbDownInfo);
            this.dSkinPanel2.Location = new Point(10, 55);
            this.dSkinPanel2.Name = "dSkinPanel2";
            this.dSkinPanel2.Size = new Size(820, 40);
            // dSkinLabel2
            this.dSkinLabel2.AutoSize = true;
            this.dSkinLabel2.Location = new Point(0, 10);
            this.dSkinLabel2.Name = "dSkinLabel2";
            this.dSkinLabel2.Text = "同时下载：";
            // txtDownMax
            this.txtDownMax.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.txtDownMax.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.txtDownMax.Location = new Point(100, 7);
            this.txtDownMax.Name = "txtDownMax";
            this.txtDownMax.Size = new Size(60, 23);
            // chbDownLrc
            this.chbDownLrc.AutoSize = true;
            this.chbDownLrc.Location = new Point(180, 8);
            this.chbDownLrc.Name = "chbDownLrc";
            this.chbDownLrc.Text = "下载歌词";
            // chbDownPic
            this.chbDownPic.AutoSize = true;
            this.chbDownPic.Location = new Point(290, 8);
            this.chbDownPic.Name = "chbDownPic";
            this.chbDownPic.Text = "下载封面";
            // chbDownInfo
            this.chbDownInfo.AutoSize = true;
            this.chbDownInfo.Location = new Point(400, 8);
            this.chbDownInfo.Name = "chbDownInfo";
            this.chbDownInfo.Text = "写入歌曲信息";
            // dSkinPanel3
            this.dSkinPanel3.Controls.Add(this.dSkinLabel3);
            this.dSkinPanel3.Controls.Add(this.rdbDown128);
            this.dSkinPanel3.Controls.Add(this.rdbDown192);
            this.dSkinPanel3.Controls.Add(this.rdbDown320);
            this.dSkinPanel3.Controls.Add(this.rdbDownws);
            this.dSkinPanel3.Location = new Point(10, 100);
            this.dSkinPanel3.Name = "dSkinPanel3";
            this.dSkinPanel3.Size = new Size(820, 40);
            // dSkinLabel3
            this.dSkinLabel3.AutoSize = true;
            this.dSkinLabel3.Location = new Point(0, 10);
            this.dSkinLabel3.Name = "dSkinLabel3";
            this.dSkinLabel3.Text = "下载音质：";
            // rdbDown128
            this.rdbDown128.AutoSize = true;
            this.rdbDown128.Location = new Point(100, 8);
            this.rdbDown128.Name = "rdbDown128";
            this.rdbDown128.Text = "128K";
            // rdbDown192
            this.rdbDown192.AutoSize = true;
            this.rdbDown192.Location = new Point(210, 8);
            this.rdbDown192.Name = "rdbDown192";
            this.rdbDown192.Text = "192K";
            // rdbDown320
            this.rdbDown320.AutoSize = true;
            this.rdbDown320.Location = new Point(320, 8);
            this.rdbDown320.Name = "rdbDown320";
            this.rdbDown320.Text = "320K";
            // rdbDownws
            this.rdbDownws.AutoSize = true;
            this.rdbDownws.Location = new Point(430, 8);
            this.rdbDownws.Name = "rdbDownws";
            this.rdbDownws.Text = "无损";
            // dSkinPanel4
            this.dSkinPanel4.Controls.Add(this.dSkinLabel4);
            this.dSkinPanel4.Controls.Add(this.rdbDownBase);
            this.dSkinPanel4.Controls.Add(this.rdbDownAuto);
            this.dSkinPanel4.Controls.Add(this.rdbDownUser);
            this.dSkinPanel4.Controls.Add(this.txtPathType);
            this.dSkinPanel4.Controls.Add(this.dSkinLabel5);
            this.dSkinPanel4.Controls.Add(this.dSkinLabel6);
            this.dSkinPanel4.Location = new Point(10, 145);
            this.dSkinPanel4.Name = "dSkinPanel4";
            this.dSkinPanel4.Size = new Size(820, 70);
            // dSkinLabel4
            this.dSkinLabel4.AutoSize = true;
            this.dSkinLabel4.Location = new Point(0, 10);
            this.dSkinLabel4.Name = "dSkinLabel4";
            this.dSkinLabel4.Text = "保存位置：";
            // rdbDownBase
            this.rdbDownBase.AutoSize = true;
            this.rdbDownBase.Location = new Point(100, 8);
            this.rdbDownBase.Name = "rdbDownBase";
            this.rdbDownBase.Text = "下载目录";
            // rdbDownAuto
            this.rdbDownAuto.AutoSize = true;
            this.rdbDownAuto.Location = new Point(210, 8);
            this.rdbDownAuto.Name = "rdbDownAuto";
            this.rdbDownAuto.Text = "自动分类";
            // rdbDownUser
            this.rdbDownUser.AutoSize = true;
            this.rdbDownUser.Location = new Point(320, 8);
            this.rdbDownUser.Name = "rdbDownUser";
            this.rdbDownUser.Text = "自定义：";
            // txtPathType
            this.txtPathType.Location = new Point(430, 7);
            this.txtPathType.Name = "txtPathType";
            this.txtPathType.Size = new Size(220, 23);
            // dSkinLabel5
            this.dSkinLabel5.AutoSize = true;
            this.dSkinLabel5.Location = new Point(100, 40);
            this.dSkinLabel5.Name = "dSkinLabel5";
            this.dSkinLabel5.Text = "可用：%ARTIST% %ALBUM% %YEAR% %DATE% %DISC% %COMP%";
            // dSkinLabel6
            this.dSkinLabel6.AutoSize = true;
            this.dSkinLabel6.Location = new Point(660, 10);
            this.dSkinLabel6.Name = "dSkinLabel6";
            this.dSkinLabel6.Text = "例：%ARTIST%\\%ALBUM%";
            // dSkinPanel5
            this.dSkinPanel5.Controls.Add(this.dSkinLabel7);
            this.dSkinPanel5.Controls.Add(this.rdbNameAuto);
            this.dSkinPanel5.Controls.Add(this.rdbNameUser);
            this.dSkinPanel5.Controls.Add(this.txtNameType);
            this.dSkinPanel5.Controls.Add(this.dSkinLabel8);
            this.dSkinPanel5.Controls.Add(this.dSkinLabel9);
            this.dSkinPanel5.Location = new Point(10, 220);
            this.dSkinPanel5.Name = "dSkinPanel5";
            this.dSkinPanel5.Size = new Size(820, 70);
            // dSkinLabel7
            this.dSkinLabel7.AutoSize = true;
            this.dSkinLabel7.Location = new Point(0, 10);
            this.dSkinLabel7.Name = "dSkinLabel7";
            this.dSkinLabel7.Text = "文件命名：";
            // rdbNameAuto
            this.rdbNameAuto.AutoSize = true;
            this.rdbNameAuto.Location = new Point(100, 8);
            this.rdbNameAuto.Name = "rdbNameAuto";
            this.rdbNameAuto.Text = "自动命名";
            // rdbNameUser
            this.rdbNameUser.AutoSize = true;
            this.rdbNameUser.Location = new Point(210, 8);
            this.rdbNameUser.Name = "rdbNameUser";
            this.rdbNameUser.Text = "自定义：";
            // txtNameType
            this.txtNameType.Location = new Point(320, 7);
            this.txtNameType.Name = "txtNameType";
            this.txtNameType.Size = new Size(220, 23);
            // dSkinLabel8
            this.dSkinLabel8.AutoSize = true;
            this.dSkinLabel8.Location = new Point(100, 40);
            this.dSkinLabel8.Name = "dSkinLabel8";
            this.dSkinLabel8.Text = "可用：%ARTIST% %NAME% %ALBUM% %INDEX%";
            // dSkinLabel9
            this.dSkinLabel9.AutoSize = true;
            this.dSkinLabel9.Location = new Point(550, 10);
            this.dSkinLabel9.Name = "dSkinLabel9";
            this.dSkinLabel9.Text = "例：%ARTIST% - %NAME%";
            // dSkinPanel10
            this.dSkinPanel10.Controls.Add(this.dSkinLabel10);
            this.dSkinPanel10.Controls.Add(this.rdbListen128);
            this.dSkinPanel10.Controls.Add(this.rdbListen192);
            this.dSkinPanel10.Controls.Add(this.rdbListen320);
            this.dSkinPanel10.Controls.Add(this.rdbListenws);
            this.dSkinPanel10.Controls.Add(this.dSkinLabel18);
            this.dSkinPanel10.Controls.Add(this.chbCopy);
            this.dSkinPanel10.Location = new Point(10, 10);
            this.dSkinPanel10.Name = "dSkinPanel10";
            this.dSkinPanel10.Size = new Size(820, 70);
            // dSkinLabel10
            this.dSkinLabel10.AutoSize = true;
            this.dSkinLabel10.Location = new Point(0, 10);
            this.dSkinLabel10.Name = "dSkinLabel10";
            this.dSkinLabel10.Text = "试听音质：";
            // rdbListen128
            this.rdbListen128.AutoSize = true;
            this.rdbListen128.Location = new Point(100, 8);
            this.rdbListen128.Name = "rdbListen128";
            this.rdbListen128.Text = "128K";
            // rdbListen192
            this.rdbListen192.AutoSize = true;
            this.rdbListen192.Location = new Point(210, 8);
            this.rdbListen192.Name = "rdbListen192";
            this.rdbListen192.Text = "192K";
            // rdbListen320
            this.rdbListen320.AutoSize = true;
            this.rdbListen320.Location = new Point(320, 8);
            this.rdbListen320.Name = "rdbListen320";
            this.rdbListen320.Text = "320K";
            // rdbListenws
            this.rdbListenws.AutoSize = true;
            this.rdbListenws.Location = new Point(430, 8);
            this.rdbListenws.Name = "rdbListenws";
            this.rdbListenws.Text = "无损";
            // dSkinLabel18
            this.dSkinLabel18.AutoSize = true;
            this.dSkinLabel18.Location = new Point(0, 40);
            this.dSkinLabel18.Name = "dSkinLabel18";
            this.dSkinLabel18.Text = "启动时：";
            // chbCopy
            this.chbCopy.AutoSize = true;
            this.chbCopy.Location = new Point(100, 38);
            this.chbCopy.Name = "chbCopy";
            this.chbCopy.Text = "把剪贴板的文字放入搜索框";
            // dSkinPanel6
            this.dSkinPanel6.Controls.Add(this.dSkinLabel15);
            this.dSkinPanel6.Controls.Add(this.chbProxy);
            this.dSkinPanel6.Controls.Add(this.dSkinLabel13);
            this.dSkinPanel6.Controls.Add(this.txtIp);
            this.dSkinPanel6.Controls.Add(this.dSkinLabel14);
            this.dSkinPanel6.Controls.Add(this.txtPort);
            this.dSkinPanel6.Controls.Add(this.dSkinLabel17);
            this.dSkinPanel6.Controls.Add(this.txtUserName);
            this.dSkinPanel6.Controls.Add(this.dSkinLabel16);
            this.dSkinPanel6.Controls.Add(this.txtPwd);
            this.dSkinPanel6.Location = new Point(10, 85);
            this.dSkinPanel6.Name = "dSkinPanel6";
            this.dSkinPanel6.Size = new Size(820, 70);
            // dSkinLabel15
            this.dSkinLabel15.AutoSize = true;
            this.dSkinLabel15.Location = new Point(0, 10);
            this.dSkinLabel15.Name = "dSkinLabel15";
            this.dSkinLabel15.Text = "代理设置：";
            // chbProxy
            this.chbProxy.AutoSize = true;
            this.chbProxy.Location = new Point(100, 8);
            this.chbProxy.Name = "chbProxy";
            this.chbProxy.Text = "使用代理";
            this.chbProxy.CheckedChanged += this.chbProxy_CheckedChanged;
            // dSkinLabel13
            this.dSkinLabel13.AutoSize = true;
            this.dSkinLabel13.Location = new Point(200, 10);
            this.dSkinLabel13.Name = "dSkinLabel13";
            this.dSkinLabel13.Text = "地址：";
            // txtIp
            this.txtIp.Location = new Point(250, 7);
            this.txtIp.Name = "txtIp";
            this.txtIp.Size = new Size(140, 23);
            // dSkinLabel14
            this.dSkinLabel14.AutoSize = true;
            this.dSkinLabel14.Location = new Point(400, 10);
            this.dSkinLabel14.Name = "dSkinLabel14";
            this.dSkinLabel14.Text = "端口：";
            // txtPort
            this.txtPort.Location = new Point(450, 7);
            this.txtPort.Name = "txtPort";
            this.txtPort.Size = new Size(70, 23);
            // dSkinLabel17
            this.dSkinLabel17.AutoSize = true;
            this.dSkinLabel17.Location = new Point(200, 42);
            this.dSkinLabel17.Name = "dSkinLabel17";
            this.dSkinLabel17.Text = "用户：";
            // txtUserName
            this.txtUserName.Location = new Point(250, 39);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new Size(140, 23);
            // dSkinLabel16
            this.dSkinLabel16.AutoSize = true;
            this.dSkinLabel16.Location = new Point(400, 42);
            this.dSkinLabel16.Name = "dSkinLabel16";
            this.dSkinLabel16.Text = "密码：";
            // txtPwd
            this.txtPwd.PasswordChar = '*';
            this.txtPwd.Location = new Point(450, 39);
            this.txtPwd.Name = "txtPwd";
            this.txtPwd.Size = new Size(140, 23);
            // dSkinPanel8
            this.dSkinPanel8.Controls.Add(this.dSkinLabel19);
            this.dSkinPanel8.Controls.Add(this.chbUpdate);
            this.dSkinPanel8.Location = new Point(10, 160);
            this.dSkinPanel8.Name = "dSkinPanel8";
            this.dSkinPanel8.Size = new Size(820, 40);
            // dSkinLabel19
            this.dSkinLabel19.AutoSize = true;
            this.dSkinLabel19.Location = new Point(0, 10);
            this.dSkinLabel19.Name = "dSkinLabel19";
            this.dSkinLabel19.Text = "软件更新：";
            // chbUpdate
            this.chbUpdate.AutoSize = true;
            this.chbUpdate.Location = new Point(100, 8);
            this.chbUpdate.Name = "chbUpdate";
            this.chbUpdate.Text = "每天检查一次新版本";
            // dSkinPanel11
            this.dSkinPanel11.Controls.Add(this.dSkinLabel24);
            this.dSkinPanel11.Controls.Add(this.txtSignStr);
            this.dSkinPanel11.Location = new Point(10, 205);
            this.dSkinPanel11.Name = "dSkinPanel11";
            this.dSkinPanel11.Size = new Size(820, 40);
            // dSkinLabel24
            this.dSkinLabel24.AutoSize = true;
            this.dSkinLabel24.Location = new Point(0, 10);
            this.dSkinLabel24.Name = "dSkinLabel24";
            this.dSkinLabel24.Text = "个性签名：";
            // txtSignStr
            this.txtSignStr.Location = new Point(100, 7);
            this.txtSignStr.Name = "txtSignStr";
            this.txtSignStr.Size = new Size(400, 23);
            // dSkinPanel12
            this.dSkinPanel12.Controls.Add(this.dSkinLabel20);
            this.dSkinPanel12.Controls.Add(this.chbEnableLrc);
            this.dSkinPanel12.Controls.Add(this.dSkinLabel21);
            this.dSkinPanel12.Controls.Add(this.txtLrcNum);
            this.dSkinPanel12.Controls.Add(this.chbLrcAuto);
            this.dSkinPanel12.Controls.Add(this.dSkinLabel22);
            this.dSkinPanel12.Controls.Add(this.txtLrcTime);
            this.dSkinPanel12.Location = new Point(10, 250);
            this.dSkinPanel12.Name = "dSkinPanel12";
            this.dSkinPanel12.Size = new Size(820, 70);
            // dSkinLabel20
            this.dSkinLabel20.AutoSize = true;
            this.dSkinLabel20.Location = new Point(0, 10);
            this.dSkinLabel20.Name = "dSkinLabel20";
            this.dSkinLabel20.Text = "歌词设置：";
            // chbEnableLrc
            this.chbEnableLrc.AutoSize = true;
            this.chbEnableLrc.Location = new Point(100, 8);
            this.chbEnableLrc.Name = "chbEnableLrc";
            this.chbEnableLrc.Text = "平滑滚动";
            this.chbEnableLrc.CheckedChanged += this.chbEnableLrc_CheckedChanged;
            // dSkinLabel21
            this.dSkinLabel21.AutoSize = true;
            this.dSkinLabel21.Location = new Point(200, 10);
            this.dSkinLabel21.Name = "dSkinLabel21";
            this.dSkinLabel21.Text = "滚动速度：";
            // txtLrcNum
            this.txtLrcNum.Maximum = new decimal(new int[] { 9, 0, 0, 0 });
            this.txtLrcNum.Location = new Point(280, 7);
            this.txtLrcNum.Name = "txtLrcNum";
            this.txtLrcNum.Size = new Size(60, 23);
            // chbLrcAuto
            this.chbLrcAuto.AutoSize = true;
            this.chbLrcAuto.Location = new Point(100, 40);
            this.chbLrcAuto.Name = "chbLrcAuto";
            this.chbLrcAuto.Text = "播放时显示歌词";
            this.chbLrcAuto.CheckedChanged += this.chbLrcAuto_CheckedChanged;
            // dSkinLabel22
            this.dSkinLabel22.AutoSize = true;
            this.dSkinLabel22.Location = new Point(250, 42);
            this.dSkinLabel22.Name = "dSkinLabel22";
            this.dSkinLabel22.Text = "歌词提前(秒)：";
            // txtLrcTime
            this.txtLrcTime.Minimum = new decimal(new int[] { 10, 0, 0, -2147483648 });
            this.txtLrcTime.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.txtLrcTime.DecimalPlaces = 1;
            this.txtLrcTime.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.txtLrcTime.Location = new Point(360, 39);
            this.txtLrcTime.Name = "txtLrcTime";
            this.txtLrcTime.Size = new Size(70, 23);
            // dSkinPanel13
            this.dSkinPanel13.Controls.Add(this.labAboutSoft);
            this.dSkinPanel13.Location = new Point(10, 325);
            this.dSkinPanel13.Name = "dSkinPanel13";
            this.dSkinPanel13.Size = new Size(820, 40);
            // labAboutSoft
            this.labAboutSoft.AutoSize = true;
            this.labAboutSoft.Location = new Point(0, 10);
            this.labAboutSoft.Name = "labAboutSoft";
            this.labAboutSoft.Text = "MiviVio 1.0：在线音乐搜索、试听与下载。";
            // dSkinPanel7
            this.dSkinPanel7.Controls.Add(this.dSkinLabel11);
            this.dSkinPanel7.Controls.Add(this.rdbColorUser);
            this.dSkinPanel7.Controls.Add(this.rdbColorPic);
            this.dSkinPanel7.Controls.Add(this.rdbColorPicHeader);
            this.dSkinPanel7.Controls.Add(this.rdbColorPicBtm);
            this.dSkinPanel7.Controls.Add(this.dSkinLabel12);
            this.dSkinPanel7.Controls.Add(this.trackColorOpacity);
            this.dSkinPanel7.Location = new Point(10, 10);
            this.dSkinPanel7.Name = "dSkinPanel7";
            this.dSkinPanel7.Size = new Size(820, 80);
            // dSkinLabel11
            this.dSkinLabel11.AutoSize = true;
            this.dSkinLabel11.Location = new Point(0, 10);
            this.dSkinLabel11.Name = "dSkinLabel11";
            this.dSkinLabel11.Text = "主色调：";
            // rdbColorUser
            this.rdbColorUser.AutoSize = true;
            this.rdbColorUser.Location = new Point(100, 8);
            this.rdbColorUser.Name = "rdbColorUser";
            this.rdbColorUser.Text = "自定义颜色";
            this.rdbColorUser.CheckedChanged += this.rdbColorUser_CheckedChanged;
            // rdbColorPic
            this.rdbColorPic.AutoSize = true;
            this.rdbColorPic.Location = new Point(240, 8);
            this.rdbColorPic.Name = "rdbColorPic";
            this.rdbColorPic.Text = "背景图平均色";
            this.rdbColorPic.CheckedChanged += this.rdbColorUser_CheckedChanged;
            // rdbColorPicHeader
            this.rdbColorPicHeader.AutoSize = true;
            this.rdbColorPicHeader.Location = new Point(380, 8);
            this.rdbColorPicHeader.Name = "rdbColorPicHeader";
            this.rdbColorPicHeader.Text = "背景图顶部";
            this.rdbColorPicHeader.CheckedChanged += this.rdbColorUser_CheckedChanged;
            // rdbColorPicBtm
            this.rdbColorPicBtm.AutoSize = true;
            this.rdbColorPicBtm.Location = new Point(520, 8);
            this.rdbColorPicBtm.Name = "rdbColorPicBtm";
            this.rdbColorPicBtm.Text = "背景图底部";
            this.rdbColorPicBtm.CheckedChanged += this.rdbColorUser_CheckedChanged;
            // dSkinLabel12
            this.dSkinLabel12.AutoSize = true;
            this.dSkinLabel12.Location = new Point(0, 45);
            this.dSkinLabel12.Name = "dSkinLabel12";
            this.dSkinLabel12.Text = "透明度：";
            // trackColorOpacity
            this.trackColorOpacity.AutoSize = false;
            this.trackColorOpacity.Maximum = 155;
            this.trackColorOpacity.TickStyle = TickStyle.None;
            this.trackColorOpacity.Location = new Point(100, 40);
            this.trackColorOpacity.Name = "trackColorOpacity";
            this.trackColorOpacity.Size = new Size(300, 30);
            this.trackColorOpacity.ValueChanged += this.trackColorOpacity_ValueChanged;
            // panelBtm
            this.panelBtm.Controls.Add(this.picSong);
            this.panelBtm.Controls.Add(this.btnPrev);
            this.panelBtm.Controls.Add(this.btnPlay);
            this.panelBtm.Controls.Add(this.btnNext);
            this.panelBtm.Controls.Add(this.labSongName);
            this.panelBtm.Controls.Add(this.timeProgress);
            this.panelBtm.Controls.Add(this.labTime);
            this.panelBtm.Controls.Add(this.btnChangeMode);
            this.panelBtm.Controls.Add(this.labPlayMode);
            this.panelBtm.Controls.Add(this.btnVolume);
            this.panelBtm.Controls.Add(this.trackVolume);
            this.panelBtm.Dock = DockStyle.Bottom;
            this.panelBtm.Name = "panelBtm";
            this.panelBtm.Size = new Size(1000, 80);
            // picSong
            this.picSong.SizeMode = PictureBoxSizeMode.Zoom;
            this.picSong.Location = new Point(8, 8);
            this.picSong.Name = "picSong";
            this.picSong.Size = new Size(64, 64);
            this.picSong.Click += this.picSong_Click;
            // btnPrev
            this.btnPrev.Location = new Point(80, 22);
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.Size = new Size(56, 36);
            this.btnPrev.Text = "上一首";
            this.btnPrev.MouseClick += this.btnPrev_MouseClick;
            // btnPlay
            this.btnPlay.Location = new Point(140, 22);
            this.btnPlay.Name = "btnPlay";
            this.btnPlay.Size = new Size(56, 36);
            this.btnPlay.Text = "播放";
            this.btnPlay.MouseClick += this.btnPlay_MouseClick;
            // btnNext
            this.btnNext.Location = new Point(200, 22);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new Size(56, 36);
            this.btnNext.Text = "下一首";
            this.btnNext.MouseClick += this.btnNext_MouseClick;
            // labSongName
            this.labSongName.Location = new Point(265, 6);
            this.labSongName.Name = "labSongName";
            this.labSongName.Size = new Size(480, 20);
            this.labSongName.MouseClick += this.labSongName_MouseClick;
            // timeProgress
            this.timeProgress.AutoSize = false;
            this.timeProgress.Maximum = 1000;
            this.timeProgress.TickStyle = TickStyle.None;
            this.timeProgress.Location = new Point(265, 30);
            this.timeProgress.Name = "timeProgress";
            this.timeProgress.Size = new Size(482, 30);
            this.timeProgress.MouseDown += this.timeProgress_MouseDown;
            this.timeProgress.MouseMove += this.timeProgress_MouseMove;
            this.timeProgress.MouseUp += this.timeProgress_MouseUp;
            // labTime
            this.labTime.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.labTime.Location = new Point(750, 36);
            this.labTime.Name = "labTime";
            this.labTime.Size = new Size(95, 20);
            this.labTime.Text = "00:00/00:00";
            // btnChangeMode
            this.btnChangeMode.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnChangeMode.Location = new Point(850, 8);
            this.btnChangeMode.Name = "btnChangeMode";
            this.btnChangeMode.Size = new Size(70, 30);
            this.btnChangeMode.Text = "模式";
            this.btnChangeMode.MouseClick += this.btnChangeMode_MouseClick;
            // labPlayMode
            this.labPlayMode.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.labPlayMode.Location = new Point(850, 44);
            this.labPlayMode.Name = "labPlayMode";
            this.labPlayMode.Size = new Size(70, 20);
            // btnVolume
            this.btnVolume.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnVolume.Location = new Point(925, 8);
            this.btnVolume.Name = "btnVolume";
            this.btnVolume.Size = new Size(65, 30);
            this.btnVolume.Text = "音量";
            this.btnVolume.MouseClick += this.btnVolume_MouseClick;
            // trackVolume
            this.trackVolume.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.trackVolume.AutoSize = false;
            this.trackVolume.Maximum = 100;
            this.trackVolume.TickStyle = TickStyle.None;
            this.trackVolume.Location = new Point(920, 44);
            this.trackVolume.Name = "trackVolume";
            this.trackVolume.Size = new Size(75, 30);
            this.trackVolume.ValueChanged += this.trackVolume_ValueChanged;
            // musicMenu
            this.musicMenu.Items.AddRange(new ToolStripItem[] {
            this.toolMenuWy,
            this.toolMenuDx,
            this.toolMenuMg,
            this.toolMenuLl,
            this.toolMenuQq,
            this.toolMenuXm,
            this.toolMenuTt,
            this.toolMenuBd,
            this.toolMenuKw,
            this.toolMenuKg,
            this.toolMenuDm,
            this.toolMenuFs,
            this.toolMenuPan,
            this.toolMenuLr,
            this.toolMenuEcho,
            this.MenuItemSina,
            this.toolMenuYyt,
            this.toolMenuMiui,
            this.toolMenuXmly});
            this.musicMenu.Name = "musicMenu";
            this.musicMenu.ItemClicked += this.musicMenu_ItemClicked;
            // gridMenu
            this.gridMenu.Items.AddRange(new ToolStripItem[] {
            this.prevPageMenuItem,
            this.nextPageMenuItem,
            this.downQuickMenuItem,
            this.copyNameMenuItem,
            this.copyMenuItem,
            this.downMenuItem,
            this.downAllMenuItem,
            this.searchArtistMenuItem,
            this.searchAlbumMenuItem});
            this.gridMenu.Name = "gridMenu";
            this.gridMenu.ShowImageMargin = false;
            // downMenu
            this.downMenu.Items.AddRange(new ToolStripItem[] {
            this.pauseTaskMenu,
            this.resumeTaskMenu,
            this.deleteTaskMenu});
            this.downMenu.Name = "downMenu";
            this.downMenu.ShowImageMargin = false;
            // toolMenuWy
            this.toolMenuWy.Name = "toolMenuWy";
            this.toolMenuWy.Tag = "wy";
            this.toolMenuWy.Text = "网易云音乐";
            // toolMenuDx
            this.toolMenuDx.Name = "toolMenuDx";
            this.toolMenuDx.Tag = "dx";
            this.toolMenuDx.Text = "电信爱音乐";
            // toolMenuMg
            this.toolMenuMg.Name = "toolMenuMg";
            this.toolMenuMg.Tag = "mg";
            this.toolMenuMg.Text = "咪咕音乐";
            // toolMenuLl
            this.toolMenuLl.Name = "toolMenuLl";
            this.toolMenuLl.Tag = "ll";
            this.toolMenuLl.Text = "聚合搜索";
            // toolMenuQq
            this.toolMenuQq.Name = "toolMenuQq";
            this.toolMenuQq.Tag = "qq";
            this.toolMenuQq.Text = "QQ音乐";
            // toolMenuXm
            this.toolMenuXm.Name = "toolMenuXm";
            this.toolMenuXm.Tag = "xm";
            this.toolMenuXm.Text = "虾米音乐";
            // toolMenuTt
            this.toolMenuTt.Name = "toolMenuTt";
            this.toolMenuTt.Tag = "tt";
            this.toolMenuTt.Text = "天天动听";
            // toolMenuBd
            this.toolMenuBd.Name = "toolMenuBd";
            this.toolMenuBd.Tag = "bd";
            this.toolMenuBd.Text = "百度音乐";
            // toolMenuKw
            this.toolMenuKw.Name = "toolMenuKw";
            this.toolMenuKw.Tag = "kw";
            this.toolMenuKw.Text = "酷我音乐";
            // toolMenuKg
            this.toolMenuKg.Name = "toolMenuKg";
            this.toolMenuKg.Tag = "kg";
            this.toolMenuKg.Text = "酷狗音乐";
            // toolMenuDm
            this.toolMenuDm.Name = "toolMenuDm";
            this.toolMenuDm.Tag = "dm";
            this.toolMenuDm.Text = "多米音乐";
            // toolMenuFs
            this.toolMenuFs.Name = "toolMenuFs";
            this.toolMenuFs.Tag = "fs";
            this.toolMenuFs.Text = "5sing";
            // toolMenuPan
            this.toolMenuPan.Name = "toolMenuPan";
            this.toolMenuPan.Tag = "pan";
            this.toolMenuPan.Text = "网盘音乐";
            // toolMenuLr
            this.toolMenuLr.Name = "toolMenuLr";
            this.toolMenuLr.Tag = "lr";
            this.toolMenuLr.Text = "落网";
            // toolMenuEcho
            this.toolMenuEcho.Name = "toolMenuEcho";
            this.toolMenuEcho.Tag = "echo";
            this.toolMenuEcho.Text = "音乐磁场";
            // MenuItemSina
            this.MenuItemSina.Name = "MenuItemSina";
            this.MenuItemSina.Tag = "sina";
            this.MenuItemSina.Text = "新浪音乐";
            // toolMenuYyt
            this.toolMenuYyt.Name = "toolMenuYyt";
            this.toolMenuYyt.Tag = "yyt";
            this.toolMenuYyt.Text = "音悦台";
            // toolMenuMiui
            this.toolMenuMiui.Name = "toolMenuMiui";
            this.toolMenuMiui.Tag = "miui";
            this.toolMenuMiui.Text = "小米音乐";
            // toolMenuXmly
            this.toolMenuXmly.Name = "toolMenuXmly";
            this.toolMenuXmly.Tag = "xmly";
            this.toolMenuXmly.Text = "喜马拉雅";
            // prevPageMenuItem
            this.prevPageMenuItem.Name = "prevPageMenuItem";
            this.prevPageMenuItem.Text = "上一页";
            this.prevPageMenuItem.Click += this.prevPageMenuItem_Click;
            // nextPageMenuItem
            this.nextPageMenuItem.Name = "nextPageMenuItem";
            this.nextPageMenuItem.Text = "下一页";
            this.nextPageMenuItem.Click += this.nextPageMenuItem_Click;
            // downQuickMenuItem
            this.downQuickMenuItem.Name = "downQuickMenuItem";
            this.downQuickMenuItem.Tag = "quick";
            this.downQuickMenuItem.Text = "快速下载";
            this.downQuickMenuItem.Click += this.addDownTaskMenuItem_Click;
            // copyNameMenuItem
            this.copyNameMenuItem.Name = "copyNameMenuItem";
            this.copyNameMenuItem.Tag = "copyName";
            this.copyNameMenuItem.Text = "复制歌名";
            this.copyNameMenuItem.Click += this.copyNameMenuItem_Click;
            // qQ空间专用地址ToolStripMenuItem
            this.qQ空间专用地址ToolStripMenuItem.Name = "qQ空间专用地址ToolStripMenuItem";
            this.qQ空间专用地址ToolStripMenuItem.Tag = "copyUrl";
            this.qQ空间专用地址ToolStripMenuItem.Text = "QQ空间专用地址";
            this.qQ空间专用地址ToolStripMenuItem.Click += this.copyNameMenuItem_Click;
            // flac链接ToolStripMenuItem
            this.flac链接ToolStripMenuItem.Name = "flac链接ToolStripMenuItem";
            this.flac链接ToolStripMenuItem.Tag = "copyFlac";
            this.flac链接ToolStripMenuItem.Text = "Flac链接";
            this.flac链接ToolStripMenuItem.Click += this.copyNameMenuItem_Click;
            // ape链接ToolStripMenuItem
            this.ape链接ToolStripMenuItem.Name = "ape链接ToolStripMenuItem";
            this.ape链接ToolStripMenuItem.Tag = "copyApe";
            this.ape链接ToolStripMenuItem.Text = "Ape链接";
            this.ape链接ToolStripMenuItem.Click += this.copyNameMenuItem_Click;
            // k链接ToolStripMenuItem
            this.k链接ToolStripMenuItem.Name = "k链接ToolStripMenuItem";
            this.k链接ToolStripMenuItem.Tag = "copySq";
            this.k链接ToolStripMenuItem.Text = "320K链接";
            this.k链接ToolStripMenuItem.Click += this.copyNameMenuItem_Click;
            // k链接ToolStripMenuItem1
            this.k链接ToolStripMenuItem1.Name = "k链接ToolStripMenuItem1";
            this.k链接ToolStripMenuItem1.Tag = "copyHq";
            this.k链接ToolStripMenuItem1.Text = "192K链接";
            this.k链接ToolStripMenuItem1.Click += this.copyNameMenuItem_Click;
            // k链接ToolStripMenuItem2
            this.k链接ToolStripMenuItem2.Name = "k链接ToolStripMenuItem2";
            this.k链接ToolStripMenuItem2.Tag = "copyLq";
            this.k链接ToolStripMenuItem2.Text = "128K链接";
            this.k链接ToolStripMenuItem2.Click += this.copyNameMenuItem_Click;
            // 图片链接ToolStripMenuItem
            this.图片链接ToolStripMenuItem.Name = "图片链接ToolStripMenuItem";
            this.图片链接ToolStripMenuItem.Tag = "copyPic";
            this.图片链接ToolStripMenuItem.Text = "图片链接";
            this.图片链接ToolStripMenuItem.Click += this.copyNameMenuItem_Click;
            // lRC地址ToolStripMenuItem
            this.lRC地址ToolStripMenuItem.Name = "lRC地址ToolStripMenuItem";
            this.lRC地址ToolStripMenuItem.Tag = "copyLrc";
            this.lRC地址ToolStripMenuItem.Text = "LRC地址";
            this.lRC地址ToolStripMenuItem.Click += this.copyNameMenuItem_Click;
            // 高品质视频ToolStripMenuItem
            this.高品质视频ToolStripMenuItem.Name = "高品质视频ToolStripMenuItem";
            this.高品质视频ToolStripMenuItem.Tag = "copyFlv";
            this.高品质视频ToolStripMenuItem.Text = "高品质视频";
            this.高品质视频ToolStripMenuItem.Click += this.copyNameMenuItem_Click;
            // 高清MVToolStripMenuItem
            this.高清MVToolStripMenuItem.Name = "高清MVToolStripMenuItem";
            this.高清MVToolStripMenuItem.Tag = "copyMp4";
            this.高清MVToolStripMenuItem.Text = "高清MV";
            this.高清MVToolStripMenuItem.Click += this.copyNameMenuItem_Click;
            // copyMenuItem
            this.copyMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.qQ空间专用地址ToolStripMenuItem,
            this.flac链接ToolStripMenuItem,
            this.ape链接ToolStripMenuItem,
            this.k链接ToolStripMenuItem,
            this.k链接ToolStripMenuItem1,
            this.k链接ToolStripMenuItem2,
            this.图片链接ToolStripMenuItem,
            this.lRC地址ToolStripMenuItem,
            this.高品质视频ToolStripMenuItem,
            this.高清MVToolStripMenuItem});
            this.copyMenuItem.Name = "copyMenuItem";
            this.copyMenuItem.Text = "复制链接";
            // 无损ToolStripMenuItem
            this.无损ToolStripMenuItem.Name = "无损ToolStripMenuItem";
            this.无损ToolStripMenuItem.Tag = "flac";
            this.无损ToolStripMenuItem.Text = "无损品质Flac";
            this.无损ToolStripMenuItem.Click += this.addDownTaskMenuItem_Click;
            // 无损品质ApeToolStripMenuItem
            this.无损品质ApeToolStripMenuItem.Name = "无损品质ApeToolStripMenuItem";
            this.无损品质ApeToolStripMenuItem.Tag = "ape";
            this.无损品质ApeToolStripMenuItem.Text = "无损品质Ape";
            this.无损品质ApeToolStripMenuItem.Click += this.addDownTaskMenuItem_Click;
            // 超品质320KToolStripMenuItem
            this.超品质320KToolStripMenuItem.Name = "超品质320KToolStripMenuItem";
            this.超品质320KToolStripMenuItem.Tag = "sq";
            this.超品质320KToolStripMenuItem.Text = "超品质320K";
            this.超品质320KToolStripMenuItem.Click += this.addDownTaskMenuItem_Click;
            // 高品质192KToolStripMenuItem
            this.高品质192KToolStripMenuItem.Name = "高品质192KToolStripMenuItem";
            this.高品质192KToolStripMenuItem.Tag = "hq";
            this.高品质192KToolStripMenuItem.Text = "高品质192K";
            this.高品质192KToolStripMenuItem.Click += this.addDownTaskMenuItem_Click;
            // 低品质128KToolStripMenuItem
            this.低品质128KToolStripMenuItem.Name = "低品质128KToolStripMenuItem";
            this.低品质128KToolStripMenuItem.Tag = "lq";
            this.低品质128KToolStripMenuItem.Text = "低品质128K";
            this.低品质128KToolStripMenuItem.Click += this.addDownTaskMenuItem_Click;
            // downMenuItem
            this.downMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.无损ToolStripMenuItem,
            this.无损品质ApeToolStripMenuItem,
            this.超品质320KToolStripMenuItem,
            this.高品质192KToolStripMenuItem,
            this.低品质128KToolStripMenuItem});
            this.downMenuItem.Name = "downMenuItem";
            this.downMenuItem.Text = "下载";
            // 优先FlacToolStripMenuItem
            this.优先FlacToolStripMenuItem.Name = "优先FlacToolStripMenuItem";
            this.优先FlacToolStripMenuItem.Tag = "allflac";
            this.优先FlacToolStripMenuItem.Text = "Flac优先";
            this.优先FlacToolStripMenuItem.Click += this.addDownTaskMenuItem_Click;
            // ape优先ToolStripMenuItem
            this.ape优先ToolStripMenuItem.Name = "ape优先ToolStripMenuItem";
            this.ape优先ToolStripMenuItem.Tag = "allape";
            this.ape优先ToolStripMenuItem.Text = "Ape优先";
            this.ape优先ToolStripMenuItem.Click += this.addDownTaskMenuItem_Click;
            // 优先320KToolStripMenuItem
            this.优先320KToolStripMenuItem.Name = "优先320KToolStripMenuItem";
            this.优先320KToolStripMenuItem.Tag = "allsq";
            this.优先320KToolStripMenuItem.Text = "320K优先";
            this.优先320KToolStripMenuItem.Click += this.addDownTaskMenuItem_Click;
            // 优先192KToolStripMenuItem
            this.优先192KToolStripMenuItem.Name = "优先192KToolStripMenuItem";
            this.优先192KToolStripMenuItem.Tag = "allhq";
            this.优先192KToolStripMenuItem.Text = "192K优先";
            this.优先192KToolStripMenuItem.Click += this.addDownTaskMenuItem_Click;
            // 优先128KToolStripMenuItem
            this.优先128KToolStripMenuItem.Name = "优先128KToolStripMenuItem";
            this.优先128KToolStripMenuItem.Tag = "alllq";
            this.优先128KToolStripMenuItem.Text = "128K优先";
            this.优先128KToolStripMenuItem.Click += this.addDownTaskMenuItem_Click;
            // downAllMenuItem
            this.downAllMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.优先FlacToolStripMenuItem,
            this.ape优先ToolStripMenuItem,
            this.优先320KToolStripMenuItem,
            this.优先192KToolStripMenuItem,
            this.优先128KToolStripMenuItem});
            this.downAllMenuItem.Name = "downAllMenuItem";
            this.downAllMenuItem.Text = "下载全部";
            // searchArtistMenuItem
            this.searchArtistMenuItem.Name = "searchArtistMenuItem";
            this.searchArtistMenuItem.Text = "搜索此歌手";
            this.searchArtistMenuItem.Click += this.searchArtistMenuItem_Click;
            // searchAlbumMenuItem
            this.searchAlbumMenuItem.Name = "searchAlbumMenuItem";
            this.searchAlbumMenuItem.Text = "搜索此专辑";
            this.searchAlbumMenuItem.Click += this.searchAlbumMenuItem_Click;
            // pauseTaskMenu
            this.pauseTaskMenu.Name = "pauseTaskMenu";
            this.pauseTaskMenu.Tag = "pause";
            this.pauseTaskMenu.Text = "暂停";
            this.pauseTaskMenu.Click += this.pauseTaskMenu_Click;
            // resumeTaskMenu
            this.resumeTaskMenu.Name = "resumeTaskMenu";
            this.resumeTaskMenu.Tag = "resume";
            this.resumeTaskMenu.Text = "继续";
            this.resumeTaskMenu.Click += this.resumeTaskMenu_Click;
            // deleteTaskMenu
            this.deleteTaskMenu.Name = "deleteTaskMenu";
            this.deleteTaskMenu.Tag = "delete";
            this.deleteTaskMenu.Text = "删除";
            this.deleteTaskMenu.Click += this.deleteTaskMenu_Click;
            // timerDown
            this.timerDown.Interval = 1000;
            this.timerDown.Tick += this.timerDown_Tick;
            // MainFrm
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(1000, 660);
            this.Controls.Add(this.panelBtm);
            this.Controls.Add(this.dSkinDragBar);
            this.Controls.Add(this.dSkinTabBar1);
            this.Controls.Add(this.myMainTab);
            this.Font = new Font("微软雅黑", 9F);
            this.MinimumSize = new Size(1000, 660);
            this.Name = "MainFrm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "MiviVio";
            this.SystemButtonMouseClick += this.MainFrm_SystemButtonMouseClick;
            this.FormClosing += this.MainFrm_FormClosing;
            this.Load += this.MainFrm_Load;
            this.BackgroundImageChanged += this.MainFrm_BackgroundImageChanged;
            this.SizeChanged += this.MainFrm_SizeChanged;
            this.AddSystemButton(new Button { Name = "btnSkin", Text = "换肤", Location = new Point(850, 16), Size = new Size(60, 28), Anchor = AnchorStyles.Top | AnchorStyles.Right });
            this.AddSystemButton(new Button { Name = "btnSetting", Text = "赞助", Location = new Point(915, 16), Size = new Size(60, 28), Anchor = AnchorStyles.Top | AnchorStyles.Right });
            this.ResumeLayout(false);
        }
    }
}
