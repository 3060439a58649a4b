namespace alraFen.liveChord.UI.Forms
{
    partial class SecondaryForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SecondaryForm));
            this.pnlMainPanel = new System.Windows.Forms.Panel();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.pnlLeftControls = new System.Windows.Forms.Panel();
            this.pnlSetList = new System.Windows.Forms.Panel();
            this.songList1 = new global::alraFen.liveChord.UI.Controls.SongList();
            this.pnlDesktop = new System.Windows.Forms.Panel();
            this.pbDesktopImage = new System.Windows.Forms.PictureBox();
            this.songBrowser = new System.Windows.Forms.WebBrowser();
            this.cmsSong = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.openSongToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsSongEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem19 = new System.Windows.Forms.ToolStripSeparator();
            this.closeToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlMainInside = new System.Windows.Forms.Panel();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.copyrightPanel = new global::alraFen.liveChord.UI.Controls.CopyrightPanel();
            this.pnlClockPanel = new System.Windows.Forms.Panel();
            this.lblClock = new System.Windows.Forms.Label();
            this.metronome1 = new global::alraFen.liveChord.UI.Controls.Metronome();
            this.pnlKeyMenu = new System.Windows.Forms.Panel();
            this.keyMenuStrip = new System.Windows.Forms.MenuStrip();
            this.keyMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.lblSongKey = new System.Windows.Forms.Label();
            this.mediaTrackBar1 = new global::alraFen.liveChord.UI.Controls.MediaTrackBar();
            this.pnlMainMenu = new System.Windows.Forms.Panel();
            this.lblTitleBarCaption = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.clockTimer = new System.Windows.Forms.Timer(this.components);
            this.pnlMainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            this.pnlLeftControls.SuspendLayout();
            this.pnlSetList.SuspendLayout();
            this.pnlDesktop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbDesktopImage)).BeginInit();
            this.cmsSong.SuspendLayout();
            this.pnlMainInside.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.pnlClockPanel.SuspendLayout();
            this.pnlKeyMenu.SuspendLayout();
            this.keyMenuStrip.SuspendLayout();
            this.pnlMainMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMainPanel
            // 
            this.pnlMainPanel.BackColor = System.Drawing.Color.Black;
            this.pnlMainPanel.Controls.Add(this.splitContainerControl1);
            this.pnlMainPanel.Controls.Add(this.pnlMainInside);
            this.pnlMainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMainPanel.Location = new System.Drawing.Point(1, 1);
            this.pnlMainPanel.Name = "pnlMainPanel";
            this.pnlMainPanel.Padding = new System.Windows.Forms.Padding(1);
            this.pnlMainPanel.Size = new System.Drawing.Size(1091, 672);
            this.pnlMainPanel.TabIndex = 0;
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainerControl1.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(82)))), ((int)(((byte)(95)))));
            this.splitContainerControl1.Appearance.Options.UseBackColor = true;
            this.splitContainerControl1.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 31);
            this.splitContainerControl1.LookAndFeel.SkinName = "Money Twins";
            this.splitContainerControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.splitContainerControl1.Panel1.Appearance.Options.UseBackColor = true;
            this.splitContainerControl1.Panel1.Controls.Add(this.pnlLeftControls);
            this.splitContainerControl1.Panel1.Padding = new System.Windows.Forms.Padding(2, 0, 0, 1);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            this.splitContainerControl1.Panel2.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.splitContainerControl1.Panel2.Appearance.Options.UseBackColor = true;
            this.splitContainerControl1.Panel2.Controls.Add(this.pnlDesktop);
            this.splitContainerControl1.Panel2.Padding = new System.Windows.Forms.Padding(2, 0, 0, 1);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(1091, 599);
            this.splitContainerControl1.SplitterPosition = 214;
            this.splitContainerControl1.TabIndex = 3;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // pnlLeftControls
            // 
            this.pnlLeftControls.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(57)))), ((int)(((byte)(66)))));
            this.pnlLeftControls.Controls.Add(this.pnlSetList);
            this.pnlLeftControls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLeftControls.Location = new System.Drawing.Point(2, 0);
            this.pnlLeftControls.Name = "pnlLeftControls";
            this.pnlLeftControls.Size = new System.Drawing.Size(212, 598);
            this.pnlLeftControls.TabIndex = 0;
            // 
            // pnlSetList
            // 
            this.pnlSetList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlSetList.Controls.Add(this.songList1);
            this.pnlSetList.Location = new System.Drawing.Point(-1, 1);
            this.pnlSetList.Name = "pnlSetList";
            this.pnlSetList.Size = new System.Drawing.Size(212, 598);
            this.pnlSetList.TabIndex = 3;
            // 
            // songList1
            // 
            this.songList1.BackColor = System.Drawing.Color.Transparent;
            this.songList1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.songList1.FontSize = 9F;
            this.songList1.Location = new System.Drawing.Point(0, 0);
            this.songList1.Margin = new System.Windows.Forms.Padding(0);
            this.songList1.Name = "songList1";
            this.songList1.Size = new System.Drawing.Size(212, 598);
            this.songList1.Song_Set = null;
            this.songList1.SongItemBackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(57)))), ((int)(((byte)(66)))));
            this.songList1.TabIndex = 0;
            this.songList1.Title = "Song Set";
            // 
            // pnlDesktop
            // 
            this.pnlDesktop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(58)))), ((int)(((byte)(62)))), ((int)(((byte)(75)))));
            this.pnlDesktop.Controls.Add(this.pbDesktopImage);
            this.pnlDesktop.Controls.Add(this.songBrowser);
            this.pnlDesktop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDesktop.Location = new System.Drawing.Point(2, 0);
            this.pnlDesktop.Name = "pnlDesktop";
            this.pnlDesktop.Size = new System.Drawing.Size(870, 598);
            this.pnlDesktop.TabIndex = 0;
            // 
            // pbDesktopImage
            // 
            this.pbDesktopImage.BackColor = System.Drawing.Color.Transparent;
            this.pbDesktopImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pbDesktopImage.Location = new System.Drawing.Point(183, 6);
            this.pbDesktopImage.Name = "pbDesktopImage";
            this.pbDesktopImage.Size = new System.Drawing.Size(130, 121);
            this.pbDesktopImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbDesktopImage.TabIndex = 1;
            this.pbDesktopImage.TabStop = false;
            // 
            // songBrowser
            // 
            this.songBrowser.AllowWebBrowserDrop = false;
            this.songBrowser.ContextMenuStrip = this.cmsSong;
            this.songBrowser.IsWebBrowserContextMenuEnabled = false;
            this.songBrowser.Location = new System.Drawing.Point(8, 6);
            this.songBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.songBrowser.Name = "songBrowser";
            this.songBrowser.ScriptErrorsSuppressed = true;
            this.songBrowser.ScrollBarsEnabled = false;
            this.songBrowser.Size = new System.Drawing.Size(168, 121);
            this.songBrowser.TabIndex = 0;
            // 
            // cmsSong
            // 
            this.cmsSong.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openSongToolStripMenuItem2,
            this.cmsSongEdit,
            this.toolStripMenuItem19,
            this.closeToolStripMenuItem2});
            this.cmsSong.Name = "cmsSong";
            this.cmsSong.Size = new System.Drawing.Size(143, 76);
            // 
            // openSongToolStripMenuItem2
            // 
            this.openSongToolStripMenuItem2.Name = "openSongToolStripMenuItem2";
            this.openSongToolStripMenuItem2.Size = new System.Drawing.Size(142, 22);
            this.openSongToolStripMenuItem2.Text = "Open Song...";
            this.openSongToolStripMenuItem2.Click += new System.EventHandler(this.openSongToolStripMenuItem2_Click);
            // 
            // cmsSongEdit
            // 
            this.cmsSongEdit.Name = "cmsSongEdit";
            this.cmsSongEdit.Size = new System.Drawing.Size(142, 22);
            this.cmsSongEdit.Text = "Edit Song...";
            // 
            // toolStripMenuItem19
            // 
            this.toolStripMenuItem19.Name = "toolStripMenuItem19";
            this.toolStripMenuItem19.Size = new System.Drawing.Size(139, 6);
            // 
            // closeToolStripMenuItem2
            // 
            this.closeToolStripMenuItem2.Name = "closeToolStripMenuItem2";
            this.closeToolStripMenuItem2.Size = new System.Drawing.Size(142, 22);
            this.closeToolStripMenuItem2.Text = "Close";
            this.closeToolStripMenuItem2.Click += new System.EventHandler(this.closeToolStripMenuItem2_Click);
            // 
            // pnlMainInside
            // 
            this.pnlMainInside.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(57)))), ((int)(((byte)(66)))));
            this.pnlMainInside.Controls.Add(this.pnlBottom);
            this.pnlMainInside.Controls.Add(this.pnlMainMenu);
            this.pnlMainInside.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMainInside.Location = new System.Drawing.Point(1, 1);
            this.pnlMainInside.Name = "pnlMainInside";
            this.pnlMainInside.Size = new System.Drawing.Size(1089, 670);
            this.pnlMainInside.TabIndex = 1;
            // 
            // pnlBottom
            // 
            this.pnlBottom.BackgroundImage = global::alraFen.liveChord.Properties.Resources.bottom_short_bg;
            this.pnlBottom.Controls.Add(this.copyrightPanel);
            this.pnlBottom.Controls.Add(this.pnlClockPanel);
            this.pnlBottom.Controls.Add(this.metronome1);
            this.pnlBottom.Controls.Add(this.pnlKeyMenu);
            this.pnlBottom.Controls.Add(this.mediaTrackBar1);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 630);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(1089, 40);
            this.pnlBottom.TabIndex = 1;
            // 
            // copyrightPanel
            // 
            this.copyrightPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("copyrightPanel.BackgroundImage")));
            this.copyrightPanel.Copyright = "label1";
            this.copyrightPanel.Location = new System.Drawing.Point(2, 15);
            this.copyrightPanel.Name = "copyrightPanel";
            this.copyrightPanel.Size = new System.Drawing.Size(395, 23);
            this.copyrightPanel.TabIndex = 15;
            // 
            // pnlClockPanel
            // 
            this.pnlClockPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlClockPanel.BackgroundImage = global::alraFen.liveChord.Properties.Resources.bottom_tool_panel_80_bg;
            this.pnlClockPanel.Controls.Add(this.lblClock);
            this.pnlClockPanel.Location = new System.Drawing.Point(1007, 15);
            this.pnlClockPanel.Name = "pnlClockPanel";
            this.pnlClockPanel.Size = new System.Drawing.Size(80, 23);
            this.pnlClockPanel.TabIndex = 2;
            // 
            // lblClock
            // 
            this.lblClock.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblClock.BackColor = System.Drawing.Color.Transparent;
            this.lblClock.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblClock.ForeColor = System.Drawing.Color.White;
            this.lblClock.Location = new System.Drawing.Point(3, 4);
            this.lblClock.Name = "lblClock";
            this.lblClock.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.lblClock.Size = new System.Drawing.Size(73, 18);
            this.lblClock.TabIndex = 4;
            this.lblClock.Text = "10:00 am";
            this.lblClock.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // metronome1
            // 
            this.metronome1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.metronome1.BackColor = System.Drawing.Color.Transparent;
            this.metronome1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("metronome1.BackgroundImage")));
            this.metronome1.BeatsPerMinute = 114;
            this.metronome1.IsMaster = true;
            this.metronome1.LightColorOff = System.Drawing.Color.Black;
            this.metronome1.LightColorOn = System.Drawing.Color.Green;
            this.metronome1.Location = new System.Drawing.Point(813, 15);
            this.metronome1.Name = "metronome1";
            this.metronome1.Size = new System.Drawing.Size(110, 23);
            this.metronome1.TabIndex = 14;
            this.metronome1.Timing = "14/14";
            // 
            // pnlKeyMenu
            // 
            this.pnlKeyMenu.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlKeyMenu.BackColor = System.Drawing.Color.Transparent;
            this.pnlKeyMenu.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlKeyMenu.BackgroundImage")));
            this.pnlKeyMenu.Controls.Add(this.keyMenuStrip);
            this.pnlKeyMenu.Controls.Add(this.lblSongKey);
            this.pnlKeyMenu.Location = new System.Drawing.Point(925, 15);
            this.pnlKeyMenu.Name = "pnlKeyMenu";
            this.pnlKeyMenu.Size = new System.Drawing.Size(80, 23);
            this.pnlKeyMenu.TabIndex = 2;
            // 
            // keyMenuStrip
            // 
            this.keyMenuStrip.BackColor = System.Drawing.Color.Transparent;
            this.keyMenuStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.keyMenuStrip.ForeColor = System.Drawing.Color.White;
            this.keyMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.keyMenu});
            this.keyMenuStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.keyMenuStrip.Location = new System.Drawing.Point(42, 1);
            this.keyMenuStrip.Name = "keyMenuStrip";
            this.keyMenuStrip.Size = new System.Drawing.Size(44, 25);
            this.keyMenuStrip.TabIndex = 10;
            this.keyMenuStrip.Text = "keyMenuStrip";
            // 
            // keyMenu
            // 
            this.keyMenu.Name = "keyMenu";
            this.keyMenu.Size = new System.Drawing.Size(37, 19);
            this.keyMenu.Text = "Key";
            this.keyMenu.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSongKey
            // 
            this.lblSongKey.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSongKey.AutoSize = true;
            this.lblSongKey.BackColor = System.Drawing.Color.Transparent;
            this.lblSongKey.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSongKey.ForeColor = System.Drawing.Color.White;
            this.lblSongKey.Location = new System.Drawing.Point(13, 5);
            this.lblSongKey.Name = "lblSongKey";
            this.lblSongKey.Size = new System.Drawing.Size(28, 13);
            this.lblSongKey.TabIndex = 3;
            this.lblSongKey.Text = "Key:";
            // 
            // mediaTrackBar1
            // 
            this.mediaTrackBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mediaTrackBar1.BackColor = System.Drawing.Color.Transparent;
            this.mediaTrackBar1.BarBorderColor = System.Drawing.Color.Transparent;
            this.mediaTrackBar1.BarColor = System.Drawing.Color.Transparent;
            this.mediaTrackBar1.BarColor2 = System.Drawing.Color.Transparent;
            this.mediaTrackBar1.BarColor3 = System.Drawing.Color.Transparent;
            this.mediaTrackBar1.BarOrientation = global::alraFen.liveChord.UI.Controls.Orientation.Horizontal;
            this.mediaTrackBar1.ControlCornerStyle = global::alraFen.liveChord.UI.Controls.CornerStyles.Rounded;
            this.mediaTrackBar1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.mediaTrackBar1.ForeColor = System.Drawing.Color.White;
            this.mediaTrackBar1.Location = new System.Drawing.Point(1, 1);
            this.mediaTrackBar1.Maximum = 1000;
            this.mediaTrackBar1.MaximumValueSide = global::alraFen.liveChord.UI.Controls.Poles.Right;
            this.mediaTrackBar1.Minimum = 0;
            this.mediaTrackBar1.Name = "mediaTrackBar1";
            this.mediaTrackBar1.Size = new System.Drawing.Size(1088, 8);
            this.mediaTrackBar1.TabIndex = 4;
            this.mediaTrackBar1.Text = "mediaTrackBar1";
            this.mediaTrackBar1.TrackerBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(55)))), ((int)(((byte)(55)))));
            this.mediaTrackBar1.TrackerColor = System.Drawing.Color.Transparent;
            this.mediaTrackBar1.TrackerColor2 = System.Drawing.Color.Transparent;
            this.mediaTrackBar1.TrackerColor3 = System.Drawing.Color.LightGray;
            this.mediaTrackBar1.TrackerSize = 8;
            this.mediaTrackBar1.Value = 0;
            // 
            // pnlMainMenu
            // 
            this.pnlMainMenu.BackColor = System.Drawing.Color.Transparent;
            this.pnlMainMenu.BackgroundImage = global::alraFen.liveChord.Properties.Resources.menubg;
            this.pnlMainMenu.Controls.Add(this.lblTitleBarCaption);
            this.pnlMainMenu.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlMainMenu.Location = new System.Drawing.Point(0, 0);
            this.pnlMainMenu.Name = "pnlMainMenu";
            this.pnlMainMenu.Size = new System.Drawing.Size(1089, 29);
            this.pnlMainMenu.TabIndex = 0;
            // 
            // lblTitleBarCaption
            // 
            this.lblTitleBarCaption.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTitleBarCaption.AutoEllipsis = true;
            this.lblTitleBarCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitleBarCaption.ForeColor = System.Drawing.Color.White;
            this.lblTitleBarCaption.Location = new System.Drawing.Point(4, 4);
            this.lblTitleBarCaption.Name = "lblTitleBarCaption";
            this.lblTitleBarCaption.Size = new System.Drawing.Size(1079, 20);
            this.lblTitleBarCaption.TabIndex = 5;
            this.lblTitleBarCaption.Text = "Current Song:";
            // 
            // toolTip1
            // 
            this.toolTip1.IsBalloon = true;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // clockTimer
            // 
            this.clockTimer.Interval = 1000;
            this.clockTimer.Tick += new System.EventHandler(this.clockTimer_Tick);
            // 
            // SecondaryForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DimGray;
            this.ClientSize = new System.Drawing.Size(1093, 674);
            this.Controls.Add(this.pnlMainPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SecondaryForm";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "liveChord";
            this.pnlMainPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            this.pnlLeftControls.ResumeLayout(false);
            this.pnlSetList.ResumeLayout(false);
            this.pnlDesktop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbDesktopImage)).EndInit();
            this.cmsSong.ResumeLayout(false);
            this.pnlMainInside.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.pnlClockPanel.ResumeLayout(false);
            this.pnlKeyMenu.ResumeLayout(false);
            this.pnlKeyMenu.PerformLayout();
            this.keyMenuStrip.ResumeLayout(false);
            this.keyMenuStrip.PerformLayout();
            this.pnlMainMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlMainPanel;
        private System.Windows.Forms.Panel pnlMainInside;
        private System.Windows.Forms.Panel pnlMainMenu;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Panel pnlDesktop;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.WebBrowser songBrowser;
        private System.Windows.Forms.Label lblTitleBarCaption;
        private System.Windows.Forms.Label lblSongKey;
        private System.Windows.Forms.PictureBox pbDesktopImage;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Timer clockTimer;
        private System.Windows.Forms.MenuStrip keyMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem keyMenu;
        private global::alraFen.liveChord.UI.Controls.Metronome metronome1;
        private System.Windows.Forms.Panel pnlKeyMenu;
        private System.Windows.Forms.Panel pnlClockPanel;
        private System.Windows.Forms.Label lblClock;
        private System.Windows.Forms.ContextMenuStrip cmsSong;
        private System.Windows.Forms.ToolStripMenuItem openSongToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem cmsSongEdit;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem19;
        private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem2;
        private System.Windows.Forms.Panel pnlLeftControls;
        private System.Windows.Forms.Panel pnlSetList;
        private global::alraFen.liveChord.UI.Controls.SongList songList1;
        private global::alraFen.liveChord.UI.Controls.MediaTrackBar mediaTrackBar1;
        private global::alraFen.liveChord.UI.Controls.CopyrightPanel copyrightPanel;
    }
}
