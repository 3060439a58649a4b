namespace alraFen.liveChord.UI.Controls
{
    partial class MediaControler
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MediaControler));
            this.mediaPlayer = new Telerik.WinControls.UI.Multimedia.RadPlayer();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.lblVolume = new System.Windows.Forms.Label();
            this.volumeControler1 = new alraFen.liveChord.UI.Controls.VolumeControler();
            this.cmVolumeMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmSaveAsStartVolume = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlCurrentAttachment = new System.Windows.Forms.Panel();
            this.lblCurrentFile = new System.Windows.Forms.Label();
            this.btnSelectAttachment = new System.Windows.Forms.Button();
            this.buttonPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.btnBeginning = new System.Windows.Forms.Panel();
            this.btnRewind = new System.Windows.Forms.Panel();
            this.btnPlayPause = new System.Windows.Forms.Panel();
            this.btnForward = new System.Windows.Forms.Panel();
            this.btnEnd = new System.Windows.Forms.Panel();
            this.btnStop = new System.Windows.Forms.Panel();
            this.btnFadeIn = new System.Windows.Forms.Panel();
            this.btnFadeOut = new System.Windows.Forms.Panel();
            this.durationLabel = new System.Windows.Forms.Label();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.pnlLeftEnd = new System.Windows.Forms.Panel();
            this.pnlRightEnd = new System.Windows.Forms.Panel();
            this.cmAttachmentList = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.mediaPlayer)).BeginInit();
            this.pnlMain.SuspendLayout();
            this.cmVolumeMenu.SuspendLayout();
            this.pnlCurrentAttachment.SuspendLayout();
            this.buttonPanel.SuspendLayout();
            this.cmAttachmentList.SuspendLayout();
            this.SuspendLayout();
            // 
            // mediaPlayer
            // 
            this.mediaPlayer.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.mediaPlayer.BackColor = System.Drawing.Color.White;
            this.mediaPlayer.DisableMouseEvents = false;
            this.mediaPlayer.ImageList = null;
            this.mediaPlayer.Location = new System.Drawing.Point(49, -4);
            this.mediaPlayer.Name = "mediaPlayer";
            this.mediaPlayer.RootElement.AccessibleDescription = "";
            this.mediaPlayer.RootElement.BackColor = System.Drawing.Color.White;
            this.mediaPlayer.RootElement.KeyTip = "";
            this.mediaPlayer.RootElement.ToolTipText = null;
            this.mediaPlayer.Size = new System.Drawing.Size(0, 0);
            this.mediaPlayer.SmallImageList = null;
            this.mediaPlayer.TabIndex = 0;
            this.mediaPlayer.Text = "mediaPlayer";
            // 
            // pnlMain
            // 
            this.pnlMain.BackColor = System.Drawing.Color.Transparent;
            this.pnlMain.Controls.Add(this.lblVolume);
            this.pnlMain.Controls.Add(this.volumeControler1);
            this.pnlMain.Controls.Add(this.pnlCurrentAttachment);
            this.pnlMain.Controls.Add(this.btnSelectAttachment);
            this.pnlMain.Controls.Add(this.buttonPanel);
            this.pnlMain.Controls.Add(this.durationLabel);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Margin = new System.Windows.Forms.Padding(0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(355, 48);
            this.pnlMain.TabIndex = 0;
            // 
            // lblVolume
            // 
            this.lblVolume.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblVolume.BackColor = System.Drawing.Color.Transparent;
            this.lblVolume.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVolume.ForeColor = System.Drawing.Color.White;
            this.lblVolume.Location = new System.Drawing.Point(251, 31);
            this.lblVolume.Name = "lblVolume";
            this.lblVolume.Size = new System.Drawing.Size(32, 15);
            this.lblVolume.TabIndex = 18;
            this.lblVolume.Text = "V: 100";
            this.lblVolume.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // volumeControler1
            // 
            this.volumeControler1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.volumeControler1.BackColor = System.Drawing.Color.Gainsboro;
            this.volumeControler1.ContextMenuStrip = this.cmVolumeMenu;
            this.volumeControler1.LargeChange = 20;
            this.volumeControler1.Location = new System.Drawing.Point(254, 4);
            this.volumeControler1.MaxVolume = 100;
            this.volumeControler1.MinVolume = 0;
            this.volumeControler1.Muted = false;
            this.volumeControler1.MuteEnabled = true;
            this.volumeControler1.Name = "volumeControler1";
            this.volumeControler1.Padding = new System.Windows.Forms.Padding(1);
            this.volumeControler1.Size = new System.Drawing.Size(94, 26);
            this.volumeControler1.SmallChange = 10;
            this.volumeControler1.TabIndex = 17;
            this.volumeControler1.TickFrequency = 10;
            this.volumeControler1.VolumeLevel = 0;
            // 
            // cmVolumeMenu
            // 
            this.cmVolumeMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmSaveAsStartVolume});
            this.cmVolumeMenu.Name = "cmVolumeMenu";
            this.cmVolumeMenu.Size = new System.Drawing.Size(186, 26);
            // 
            // tsmSaveAsStartVolume
            // 
            this.tsmSaveAsStartVolume.Name = "tsmSaveAsStartVolume";
            this.tsmSaveAsStartVolume.Size = new System.Drawing.Size(185, 22);
            this.tsmSaveAsStartVolume.Text = "Save As Start Volume";
            this.tsmSaveAsStartVolume.Click += new System.EventHandler(this.tsmSaveAsStartVolume_Click);
            // 
            // pnlCurrentAttachment
            // 
            this.pnlCurrentAttachment.BackColor = System.Drawing.Color.Transparent;
            this.pnlCurrentAttachment.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlCurrentAttachment.Controls.Add(this.lblCurrentFile);
            this.pnlCurrentAttachment.Location = new System.Drawing.Point(8, 4);
            this.pnlCurrentAttachment.Name = "pnlCurrentAttachment";
            this.pnlCurrentAttachment.Size = new System.Drawing.Size(224, 14);
            this.pnlCurrentAttachment.TabIndex = 12;
            // 
            // lblCurrentFile
            // 
            this.lblCurrentFile.BackColor = System.Drawing.Color.Silver;
            this.lblCurrentFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCurrentFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCurrentFile.ForeColor = System.Drawing.Color.Black;
            this.lblCurrentFile.Location = new System.Drawing.Point(0, 0);
            this.lblCurrentFile.Margin = new System.Windows.Forms.Padding(0);
            this.lblCurrentFile.Name = "lblCurrentFile";
            this.lblCurrentFile.Size = new System.Drawing.Size(222, 12);
            this.lblCurrentFile.TabIndex = 10;
            this.lblCurrentFile.Text = "Current File";
            // 
            // btnSelectAttachment
            // 
            this.btnSelectAttachment.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSelectAttachment.Location = new System.Drawing.Point(234, 4);
            this.btnSelectAttachment.Name = "btnSelectAttachment";
            this.btnSelectAttachment.Size = new System.Drawing.Size(14, 14);
            this.btnSelectAttachment.TabIndex = 11;
            this.btnSelectAttachment.Text = "v";
            this.btnSelectAttachment.UseVisualStyleBackColor = true;
            this.btnSelectAttachment.Click += new System.EventHandler(this.btnSelectAttachment_Click);
            // 
            // buttonPanel
            // 
            this.buttonPanel.BackColor = System.Drawing.Color.Transparent;
            this.buttonPanel.Controls.Add(this.btnBeginning);
            this.buttonPanel.Controls.Add(this.btnRewind);
            this.buttonPanel.Controls.Add(this.btnPlayPause);
            this.buttonPanel.Controls.Add(this.btnForward);
            this.buttonPanel.Controls.Add(this.btnEnd);
            this.buttonPanel.Controls.Add(this.btnStop);
            this.buttonPanel.Controls.Add(this.btnFadeIn);
            this.buttonPanel.Controls.Add(this.btnFadeOut);
            this.buttonPanel.Location = new System.Drawing.Point(7, 18);
            this.buttonPanel.Name = "buttonPanel";
            this.buttonPanel.Size = new System.Drawing.Size(250, 28);
            this.buttonPanel.TabIndex = 9;
            // 
            // btnBeginning
            // 
            this.btnBeginning.BackColor = System.Drawing.Color.Transparent;
            this.btnBeginning.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnBeginning.BackgroundImage")));
            this.btnBeginning.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnBeginning.Location = new System.Drawing.Point(1, 1);
            this.btnBeginning.Margin = new System.Windows.Forms.Padding(1);
            this.btnBeginning.Name = "btnBeginning";
            this.btnBeginning.Size = new System.Drawing.Size(28, 28);
            this.btnBeginning.TabIndex = 7;
            this.btnBeginning.Click += new System.EventHandler(this.btnBeginning_Click);
            this.btnBeginning.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnBeginning_MouseDown);
            this.btnBeginning.MouseLeave += new System.EventHandler(this.btnBeginning_MouseLeave);
            this.btnBeginning.MouseHover += new System.EventHandler(this.btnBeginning_MouseHover);
            // 
            // btnRewind
            // 
            this.btnRewind.BackColor = System.Drawing.Color.Transparent;
            this.btnRewind.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnRewind.BackgroundImage")));
            this.btnRewind.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnRewind.Location = new System.Drawing.Point(31, 1);
            this.btnRewind.Margin = new System.Windows.Forms.Padding(1);
            this.btnRewind.Name = "btnRewind";
            this.btnRewind.Size = new System.Drawing.Size(28, 28);
            this.btnRewind.TabIndex = 8;
            this.btnRewind.Click += new System.EventHandler(this.btnRewind_Click);
            this.btnRewind.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnRewind_MouseDown);
            this.btnRewind.MouseLeave += new System.EventHandler(this.btnRewind_MouseLeave);
            this.btnRewind.MouseHover += new System.EventHandler(this.btnRewind_MouseHover);
            // 
            // btnPlayPause
            // 
            this.btnPlayPause.BackColor = System.Drawing.Color.Transparent;
            this.btnPlayPause.BackgroundImage = global::alraFen.liveChord.Properties.Resources.play_button_normal;
            this.btnPlayPause.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnPlayPause.Location = new System.Drawing.Point(61, 1);
            this.btnPlayPause.Margin = new System.Windows.Forms.Padding(1);
            this.btnPlayPause.Name = "btnPlayPause";
            this.btnPlayPause.Size = new System.Drawing.Size(28, 28);
            this.btnPlayPause.TabIndex = 5;
            this.btnPlayPause.Click += new System.EventHandler(this.pnlPlayButton_Click);
            this.btnPlayPause.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlPlayButton_MouseDown);
            this.btnPlayPause.MouseLeave += new System.EventHandler(this.pnlPlayButton_MouseLeave);
            this.btnPlayPause.MouseHover += new System.EventHandler(this.pnlPlayButton_MouseHover);
            // 
            // btnForward
            // 
            this.btnForward.BackColor = System.Drawing.Color.Transparent;
            this.btnForward.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnForward.BackgroundImage")));
            this.btnForward.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnForward.Location = new System.Drawing.Point(91, 1);
            this.btnForward.Margin = new System.Windows.Forms.Padding(1);
            this.btnForward.Name = "btnForward";
            this.btnForward.Size = new System.Drawing.Size(28, 28);
            this.btnForward.TabIndex = 6;
            this.btnForward.Click += new System.EventHandler(this.btnForward_Click);
            this.btnForward.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnForward_MouseDown);
            this.btnForward.MouseLeave += new System.EventHandler(this.btnForward_MouseLeave);
            this.btnForward.MouseHover += new System.EventHandler(this.btnForward_MouseHover);
            // 
            // btnEnd
            // 
            this.btnEnd.BackColor = System.Drawing.Color.Transparent;
            this.btnEnd.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnEnd.BackgroundImage")));
            this.btnEnd.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnEnd.Location = new System.Drawing.Point(121, 1);
            this.btnEnd.Margin = new System.Windows.Forms.Padding(1);
            this.btnEnd.Name = "btnEnd";
            this.btnEnd.Size = new System.Drawing.Size(28, 28);
            this.btnEnd.TabIndex = 9;
            this.btnEnd.Click += new System.EventHandler(this.btnEnd_Click);
            this.btnEnd.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnEnd_MouseDown);
            this.btnEnd.MouseLeave += new System.EventHandler(this.btnEnd_MouseLeave);
            this.btnEnd.MouseHover += new System.EventHandler(this.btnEnd_MouseHover);
            // 
            // btnStop
            // 
            this.btnStop.BackColor = System.Drawing.Color.Transparent;
            this.btnStop.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnStop.BackgroundImage")));
            this.btnStop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnStop.Location = new System.Drawing.Point(151, 1);
            this.btnStop.Margin = new System.Windows.Forms.Padding(1);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(28, 28);
            this.btnStop.TabIndex = 12;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            this.btnStop.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnStop_MouseDown);
            this.btnStop.MouseLeave += new System.EventHandler(this.btnStop_MouseLeave);
            this.btnStop.MouseHover += new System.EventHandler(this.btnStop_MouseHover);
            // 
            // btnFadeIn
            // 
            this.btnFadeIn.BackColor = System.Drawing.Color.Transparent;
            this.btnFadeIn.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnFadeIn.BackgroundImage")));
            this.btnFadeIn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnFadeIn.Location = new System.Drawing.Point(181, 1);
            this.btnFadeIn.Margin = new System.Windows.Forms.Padding(1);
            this.btnFadeIn.Name = "btnFadeIn";
            this.btnFadeIn.Size = new System.Drawing.Size(28, 28);
            this.btnFadeIn.TabIndex = 10;
            this.btnFadeIn.Click += new System.EventHandler(this.tsbFadeIn_Click);
            this.btnFadeIn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnFadeIn_MouseDown);
            this.btnFadeIn.MouseLeave += new System.EventHandler(this.btnFadeIn_MouseLeave);
            this.btnFadeIn.MouseHover += new System.EventHandler(this.btnFadeIn_MouseHover);
            // 
            // btnFadeOut
            // 
            this.btnFadeOut.BackColor = System.Drawing.Color.Transparent;
            this.btnFadeOut.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnFadeOut.BackgroundImage")));
            this.btnFadeOut.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnFadeOut.Location = new System.Drawing.Point(211, 1);
            this.btnFadeOut.Margin = new System.Windows.Forms.Padding(1);
            this.btnFadeOut.Name = "btnFadeOut";
            this.btnFadeOut.Size = new System.Drawing.Size(28, 28);
            this.btnFadeOut.TabIndex = 11;
            this.btnFadeOut.Click += new System.EventHandler(this.tsbFadeOut_Click);
            this.btnFadeOut.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnFadeOut_MouseDown);
            this.btnFadeOut.MouseLeave += new System.EventHandler(this.btnFadeOut_MouseLeave);
            this.btnFadeOut.MouseHover += new System.EventHandler(this.btnFadeOut_MouseHover);
            // 
            // durationLabel
            // 
            this.durationLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.durationLabel.BackColor = System.Drawing.Color.Transparent;
            this.durationLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.durationLabel.ForeColor = System.Drawing.Color.White;
            this.durationLabel.Location = new System.Drawing.Point(286, 31);
            this.durationLabel.Name = "durationLabel";
            this.durationLabel.Size = new System.Drawing.Size(65, 15);
            this.durationLabel.TabIndex = 1;
            this.durationLabel.Text = "P: 00:00/00:00";
            this.durationLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.White;
            this.imageList1.Images.SetKeyName(0, "pause_button_down");
            this.imageList1.Images.SetKeyName(1, "pause_button_hover");
            this.imageList1.Images.SetKeyName(2, "pause_button_normal");
            this.imageList1.Images.SetKeyName(3, "play_button_down");
            this.imageList1.Images.SetKeyName(4, "play_button_hover");
            this.imageList1.Images.SetKeyName(5, "play_button_normal");
            this.imageList1.Images.SetKeyName(6, "stop_button_down");
            this.imageList1.Images.SetKeyName(7, "stop_button_hover");
            this.imageList1.Images.SetKeyName(8, "stop_button_normal");
            this.imageList1.Images.SetKeyName(9, "fadeIn_button_down");
            this.imageList1.Images.SetKeyName(10, "fadeIn_button_hover");
            this.imageList1.Images.SetKeyName(11, "fadeIn_button_normal");
            this.imageList1.Images.SetKeyName(12, "fadeOut_button_down");
            this.imageList1.Images.SetKeyName(13, "fadeOut_button_hover");
            this.imageList1.Images.SetKeyName(14, "fadeOut_button_normal");
            this.imageList1.Images.SetKeyName(15, "ff_button_down");
            this.imageList1.Images.SetKeyName(16, "ff_button_hover");
            this.imageList1.Images.SetKeyName(17, "ff_button_normal");
            this.imageList1.Images.SetKeyName(18, "fff_button_down");
            this.imageList1.Images.SetKeyName(19, "fff_button_hover");
            this.imageList1.Images.SetKeyName(20, "fff_button_normal");
            this.imageList1.Images.SetKeyName(21, "rewind_button_down");
            this.imageList1.Images.SetKeyName(22, "rewind_button_hover");
            this.imageList1.Images.SetKeyName(23, "rewind_button_normal");
            this.imageList1.Images.SetKeyName(24, "rrr_button_down");
            this.imageList1.Images.SetKeyName(25, "rrr_button_hover");
            this.imageList1.Images.SetKeyName(26, "rrr_button_normal");
            // 
            // pnlLeftEnd
            // 
            this.pnlLeftEnd.BackColor = System.Drawing.Color.Transparent;
            this.pnlLeftEnd.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlLeftEnd.BackgroundImage")));
            this.pnlLeftEnd.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeftEnd.Location = new System.Drawing.Point(0, 0);
            this.pnlLeftEnd.Margin = new System.Windows.Forms.Padding(0);
            this.pnlLeftEnd.Name = "pnlLeftEnd";
            this.pnlLeftEnd.Size = new System.Drawing.Size(8, 48);
            this.pnlLeftEnd.TabIndex = 1;
            // 
            // pnlRightEnd
            // 
            this.pnlRightEnd.BackColor = System.Drawing.Color.Transparent;
            this.pnlRightEnd.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlRightEnd.BackgroundImage")));
            this.pnlRightEnd.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlRightEnd.Location = new System.Drawing.Point(348, 0);
            this.pnlRightEnd.Margin = new System.Windows.Forms.Padding(0);
            this.pnlRightEnd.Name = "pnlRightEnd";
            this.pnlRightEnd.Size = new System.Drawing.Size(7, 48);
            this.pnlRightEnd.TabIndex = 2;
            // 
            // cmAttachmentList
            // 
            this.cmAttachmentList.BackColor = System.Drawing.Color.LightGray;
            this.cmAttachmentList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1});
            this.cmAttachmentList.Name = "cmAttachmentList";
            this.cmAttachmentList.ShowCheckMargin = true;
            this.cmAttachmentList.ShowImageMargin = false;
            this.cmAttachmentList.Size = new System.Drawing.Size(181, 26);
            this.cmAttachmentList.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.cmAttachmentList_ItemClicked);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.BackColor = System.Drawing.Color.LightGray;
            this.toolStripMenuItem1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItem1.Text = "toolStripMenuItem1";
            // 
            // MediaControler
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.pnlRightEnd);
            this.Controls.Add(this.pnlLeftEnd);
            this.Controls.Add(this.mediaPlayer);
            this.Controls.Add(this.pnlMain);
            this.Name = "MediaControler";
            this.Size = new System.Drawing.Size(355, 48);
            ((System.ComponentModel.ISupportInitialize)(this.mediaPlayer)).EndInit();
            this.pnlMain.ResumeLayout(false);
            this.cmVolumeMenu.ResumeLayout(false);
            this.pnlCurrentAttachment.ResumeLayout(false);
            this.buttonPanel.ResumeLayout(false);
            this.cmAttachmentList.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlMain;
        private Telerik.WinControls.UI.Multimedia.RadPlayer mediaPlayer;
        private System.Windows.Forms.Label durationLabel;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Panel pnlLeftEnd;
        private System.Windows.Forms.Panel pnlRightEnd;
        private System.Windows.Forms.FlowLayoutPanel buttonPanel;
        private System.Windows.Forms.Panel btnRewind;
        private System.Windows.Forms.Panel btnBeginning;
        private System.Windows.Forms.Panel btnForward;
        private System.Windows.Forms.Panel btnPlayPause;
        private System.Windows.Forms.Panel btnEnd;
        private System.Windows.Forms.Panel btnStop;
        private System.Windows.Forms.Panel btnFadeIn;
        private System.Windows.Forms.Panel btnFadeOut;
        private System.Windows.Forms.Label lblCurrentFile;
        private System.Windows.Forms.Button btnSelectAttachment;
        private System.Windows.Forms.Panel pnlCurrentAttachment;
        private System.Windows.Forms.ContextMenuStrip cmAttachmentList;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private VolumeControler volumeControler1;
        private System.Windows.Forms.Label lblVolume;
        private System.Windows.Forms.ContextMenuStrip cmVolumeMenu;
        private System.Windows.Forms.ToolStripMenuItem tsmSaveAsStartVolume;
    }
}
