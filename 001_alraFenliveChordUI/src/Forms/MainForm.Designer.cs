namespace alraFen.liveChord.UI.Forms
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuImport = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExport = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuInstallFonts = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSong = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuKey = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLargerFont = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSmallerFont = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAddAttachment = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMetronome = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCloseSong = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSetList = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOpenSetList = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNextSong = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPreviousSong = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSendSetList = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCloseSetList = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMessages = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTools = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTeamManager = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPlugins = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.lbSongs = new System.Windows.Forms.ListBox();
            this.songList1 = new alraFen.liveChord.UI.Controls.SongList();
            this.lblTitle = new System.Windows.Forms.Label();
            this.songBrowser = new System.Windows.Forms.WebBrowser();
            this.copyrightPanel1 = new alraFen.liveChord.UI.Controls.CopyrightPanel();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.mediaControler1 = new alraFen.liveChord.UI.Controls.MediaControler();
            this.mediaTrackBar1 = new alraFen.liveChord.UI.Controls.MediaTrackBar();
            this.metronome1 = new alraFen.liveChord.UI.Controls.Metronome();
            this.lblStatus = new System.Windows.Forms.Label();
            this.bgwImport = new System.ComponentModel.BackgroundWorker();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.menuStrip1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFile,
            this.mnuSong,
            this.mnuSetList,
            this.mnuMessages,
            this.mnuTools,
            this.mnuHelp});
            this.menuStrip1.Name = "menuStrip1";
            // 
            // mnuFile
            // 
            this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuImport,
            this.mnuExport,
            this.mnuInstallFonts,
            this.mnuExit});
            this.mnuFile.Name = "mnuFile";
            this.mnuFile.Text = "&File";
            // 
            // mnuImport
            // 
            this.mnuImport.Name = "mnuImport";
            this.mnuImport.Text = "&Import...";
            this.mnuImport.Click += new System.EventHandler(this.mnuImport_Click);
            // 
            // mnuExport
            // 
            this.mnuExport.Name = "mnuExport";
            this.mnuExport.Text = "&Export...";
            this.mnuExport.Click += new System.EventHandler(this.mnuExport_Click);
            // 
            // mnuInstallFonts
            // 
            this.mnuInstallFonts.Name = "mnuInstallFonts";
            this.mnuInstallFonts.Text = "Install &fonts";
            this.mnuInstallFonts.Click += new System.EventHandler(this.mnuInstallFonts_Click);
            // 
            // mnuExit
            // 
            this.mnuExit.Name = "mnuExit";
            this.mnuExit.Text = "E&xit";
            this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
            // 
            // mnuSong
            // 
            this.mnuSong.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuKey,
            this.mnuLargerFont,
            this.mnuSmallerFont,
            this.mnuAddAttachment,
            this.mnuMetronome,
            this.mnuCloseSong});
            this.mnuSong.Name = "mnuSong";
            this.mnuSong.Text = "&Song";
            // 
            // mnuKey
            // 
            this.mnuKey.Name = "mnuKey";
            this.mnuKey.Text = "Key";
            // 
            // mnuLargerFont
            // 
            this.mnuLargerFont.Name = "mnuLargerFont";
            this.mnuLargerFont.Text = "&Larger font";
            this.mnuLargerFont.Click += new System.EventHandler(this.mnuLargerFont_Click);
            // 
            // mnuSmallerFont
            // 
            this.mnuSmallerFont.Name = "mnuSmallerFont";
            this.mnuSmallerFont.Text = "&Smaller font";
            this.mnuSmallerFont.Click += new System.EventHandler(this.mnuSmallerFont_Click);
            // 
            // mnuAddAttachment
            // 
            this.mnuAddAttachment.Name = "mnuAddAttachment";
            this.mnuAddAttachment.Text = "Add &attachment...";
            this.mnuAddAttachment.Click += new System.EventHandler(this.mnuAddAttachment_Click);
            // 
            // mnuMetronome
            // 
            this.mnuMetronome.Name = "mnuMetronome";
            this.mnuMetronome.Text = "&Metronome";
            this.mnuMetronome.Click += new System.EventHandler(this.mnuMetronome_Click);
            // 
            // mnuCloseSong
            // 
            this.mnuCloseSong.Name = "mnuCloseSong";
            this.mnuCloseSong.Text = "&Close song";
            this.mnuCloseSong.Click += new System.EventHandler(this.mnuCloseSong_Click);
            // 
            // mnuSetList
            // 
            this.mnuSetList.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuOpenSetList,
            this.mnuNextSong,
            this.mnuPreviousSong,
            this.mnuSendSetList,
            this.mnuCloseSetList});
            this.mnuSetList.Name = "mnuSetList";
            this.mnuSetList.Text = "Set &list";
            // 
            // mnuOpenSetList
            // 
            this.mnuOpenSetList.Name = "mnuOpenSetList";
            this.mnuOpenSetList.Text = "&Open";
            // 
            // mnuNextSong
            // 
            this.mnuNextSong.Name = "mnuNextSong";
            this.mnuNextSong.Text = "&Next song";
            this.mnuNextSong.Click += new System.EventHandler(this.mnuNextSong_Click);
            // 
            // mnuPreviousSong
            // 
            this.mnuPreviousSong.Name = "mnuPreviousSong";
            this.mnuPreviousSong.Text = "&Previous song";
            this.mnuPreviousSong.Click += new System.EventHandler(this.mnuPreviousSong_Click);
            // 
            // mnuSendSetList
            // 
            this.mnuSendSetList.Name = "mnuSendSetList";
            this.mnuSendSetList.Text = "&Send set list...";
            this.mnuSendSetList.Click += new System.EventHandler(this.mnuSendSetList_Click);
            // 
            // mnuCloseSetList
            // 
            this.mnuCloseSetList.Name = "mnuCloseSetList";
            this.mnuCloseSetList.Text = "&Close set list";
            this.mnuCloseSetList.Click += new System.EventHandler(this.mnuCloseSetList_Click);
            // 
            // mnuMessages
            // 
            this.mnuMessages.Name = "mnuMessages";
            this.mnuMessages.Text = "&Messages";
            // 
            // mnuTools
            // 
            this.mnuTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuTeamManager,
            this.mnuOptions,
            this.mnuPlugins});
            this.mnuTools.Name = "mnuTools";
            this.mnuTools.Text = "&Tools";
            // 
            // mnuTeamManager
            // 
            this.mnuTeamManager.Name = "mnuTeamManager";
            this.mnuTeamManager.Text = "&Team Manager...";
            this.mnuTeamManager.Click += new System.EventHandler(this.mnuTeamManager_Click);
            // 
            // mnuOptions
            // 
            this.mnuOptions.Name = "mnuOptions";
            this.mnuOptions.Text = "&Options...";
            this.mnuOptions.Click += new System.EventHandler(this.mnuOptions_Click);
            // 
            // mnuPlugins
            // 
            this.mnuPlugins.Name = "mnuPlugins";
            this.mnuPlugins.Text = "&Plugins";
            // 
            // mnuHelp
            // 
            this.mnuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAbout});
            this.mnuHelp.Name = "mnuHelp";
            this.mnuHelp.Text = "&Help";
            // 
            // mnuAbout
            // 
            this.mnuAbout.Name = "mnuAbout";
            this.mnuAbout.Text = "&About...";
            this.mnuAbout.Click += new System.EventHandler(this.mnuAbout_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.songList1);
            this.splitContainer1.Panel1.Controls.Add(this.lbSongs);
            this.splitContainer1.Panel1.Controls.Add(this.txtSearch);
            this.splitContainer1.Panel2.Controls.Add(this.songBrowser);
            this.splitContainer1.Panel2.Controls.Add(this.lblTitle);
            this.splitContainer1.Panel2.Controls.Add(this.copyrightPanel1);
            this.splitContainer1.Size = new System.Drawing.Size(1000, 560);
            this.splitContainer1.SplitterDistance = 266;
            // 
            // txtSearch
            // 
            this.txtSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.TextChanged += new System.EventHandler(this.txtSearch_TextChanged);
            // 
            // lbSongs
            // 
            this.lbSongs.DisplayMember = "Title";
            this.lbSongs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbSongs.IntegralHeight = false;
            this.lbSongs.Name = "lbSongs";
            this.lbSongs.DoubleClick += new System.EventHandler(this.lbSongs_DoubleClick);
            // 
            // songList1
            // 
            this.songList1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.songList1.Name = "songList1";
            this.songList1.Size = new System.Drawing.Size(266, 259);
            // 
            // lblTitle
            // 
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(730, 24);
            // 
            // songBrowser
            // 
            this.songBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.songBrowser.Name = "songBrowser";
            // 
            // copyrightPanel1
            // 
            this.copyrightPanel1.BackColor = System.Drawing.Color.FromArgb(53, 57, 66);
            this.copyrightPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.copyrightPanel1.Name = "copyrightPanel1";
            this.copyrightPanel1.Size = new System.Drawing.Size(730, 24);
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.mediaTrackBar1);
            this.pnlBottom.Controls.Add(this.mediaControler1);
            this.pnlBottom.Controls.Add(this.metronome1);
            this.pnlBottom.Controls.Add(this.lblStatus);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(1000, 76);
            // 
            // mediaControler1
            // 
            this.mediaControler1.Location = new System.Drawing.Point(3, 3);
            this.mediaControler1.Name = "mediaControler1";
            this.mediaControler1.Size = new System.Drawing.Size(415, 56);
            // 
            // mediaTrackBar1
            // 
            this.mediaTrackBar1.Location = new System.Drawing.Point(425, 17);
            this.mediaTrackBar1.Name = "mediaTrackBar1";
            this.mediaTrackBar1.Size = new System.Drawing.Size(400, 20);
            // 
            // metronome1
            // 
            this.metronome1.Location = new System.Drawing.Point(840, 16);
            this.metronome1.Name = "metronome1";
            this.metronome1.Size = new System.Drawing.Size(110, 23);
            // 
            // lblStatus
            // 
            this.lblStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(1000, 16);
            // 
            // bgwImport
            // 
            this.bgwImport.WorkerReportsProgress = true;
            this.bgwImport.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwImport_DoWork);
            this.bgwImport.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgwImport_ProgressChanged);
            this.bgwImport.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwImport_RunWorkerCompleted);
            // 
            // MainForm
            // 
            this.ClientSize = new System.Drawing.Size(1000, 650);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "liveChord";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem mnuFile;
        private System.Windows.Forms.ToolStripMenuItem mnuImport;
        private System.Windows.Forms.ToolStripMenuItem mnuExport;
        private System.Windows.Forms.ToolStripMenuItem mnuInstallFonts;
        private System.Windows.Forms.ToolStripMenuItem mnuExit;
        private System.Windows.Forms.ToolStripMenuItem mnuSong;
        private System.Windows.Forms.ToolStripMenuItem mnuKey;
        private System.Windows.Forms.ToolStripMenuItem mnuLargerFont;
        private System.Windows.Forms.ToolStripMenuItem mnuSmallerFont;
        private System.Windows.Forms.ToolStripMenuItem mnuAddAttachment;
        private System.Windows.Forms.ToolStripMenuItem mnuMetronome;
        private System.Windows.Forms.ToolStripMenuItem mnuCloseSong;
        private System.Windows.Forms.ToolStripMenuItem mnuSetList;
        private System.Windows.Forms.ToolStripMenuItem mnuOpenSetList;
        private System.Windows.Forms.ToolStripMenuItem mnuNextSong;
        private System.Windows.Forms.ToolStripMenuItem mnuPreviousSong;
        private System.Windows.Forms.ToolStripMenuItem mnuSendSetList;
        private System.Windows.Forms.ToolStripMenuItem mnuCloseSetList;
        private System.Windows.Forms.ToolStripMenuItem mnuMessages;
        private System.Windows.Forms.ToolStripMenuItem mnuTools;
        private System.Windows.Forms.ToolStripMenuItem mnuTeamManager;
        private System.Windows.Forms.ToolStripMenuItem mnuOptions;
        private System.Windows.Forms.ToolStripMenuItem mnuPlugins;
        private System.Windows.Forms.ToolStripMenuItem mnuHelp;
        private System.Windows.Forms.ToolStripMenuItem mnuAbout;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TextBox txtSearch;
        private System.Windows.Forms.ListBox lbSongs;
        private alraFen.liveChord.UI.Controls.SongList songList1;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.WebBrowser songBrowser;
        private alraFen.liveChord.UI.Controls.CopyrightPanel copyrightPanel1;
        private System.Windows.Forms.Panel pnlBottom;
        private alraFen.liveChord.UI.Controls.MediaControler mediaControler1;
        private alraFen.liveChord.UI.Controls.MediaTrackBar mediaTrackBar1;
        private alraFen.liveChord.UI.Controls.Metronome metronome1;
        private System.Windows.Forms.Label lblStatus;
        private System.ComponentModel.BackgroundWorker bgwImport;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
    }
}
