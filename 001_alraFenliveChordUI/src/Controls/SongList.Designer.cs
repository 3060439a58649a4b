namespace alraFen.liveChord.UI.Controls
{
    partial class SongList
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SongList));
            this.buttonContainer = new DevExpress.XtraEditors.XtraScrollableControl();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.pnlTitle = new System.Windows.Forms.Panel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pnlListPanel = new System.Windows.Forms.Panel();
            this.buttonContainer.SuspendLayout();
            this.pnlTitle.SuspendLayout();
            this.pnlListPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonContainer
            // 
            this.buttonContainer.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.buttonContainer.Appearance.Options.UseBackColor = true;
            this.buttonContainer.Controls.Add(this.pnlButtons);
            this.buttonContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonContainer.FireScrollEventOnMouseWheel = true;
            this.buttonContainer.Location = new System.Drawing.Point(0, 0);
            this.buttonContainer.LookAndFeel.SkinName = "Black";
            this.buttonContainer.LookAndFeel.UseDefaultLookAndFeel = false;
            this.buttonContainer.Name = "buttonContainer";
            this.buttonContainer.Size = new System.Drawing.Size(264, 229);
            this.buttonContainer.TabIndex = 12;
            this.buttonContainer.Resize += new System.EventHandler(this.buttonContainer_Resize);
            // 
            // pnlButtons
            // 
            this.pnlButtons.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlButtons.BackColor = System.Drawing.Color.Transparent;
            this.pnlButtons.Location = new System.Drawing.Point(1, 0);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(262, 228);
            this.pnlButtons.TabIndex = 0;
            // 
            // pnlTitle
            // 
            this.pnlTitle.BackColor = System.Drawing.Color.Transparent;
            this.pnlTitle.BackgroundImage = global::alraFen.liveChord.Properties.Resources.titlebg;
            this.pnlTitle.Controls.Add(this.lblTitle);
            this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitle.Location = new System.Drawing.Point(0, 0);
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Size = new System.Drawing.Size(266, 27);
            this.pnlTitle.TabIndex = 2;
            // 
            // lblTitle
            // 
            this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(1, 6);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(59, 13);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Song Set";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "checkmark.png");
            this.imageList1.Images.SetKeyName(1, "nothing.png");
            // 
            // pnlListPanel
            // 
            this.pnlListPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlListPanel.Controls.Add(this.buttonContainer);
            this.pnlListPanel.Location = new System.Drawing.Point(1, 28);
            this.pnlListPanel.Name = "pnlListPanel";
            this.pnlListPanel.Size = new System.Drawing.Size(264, 229);
            this.pnlListPanel.TabIndex = 13;
            this.pnlListPanel.Resize += new System.EventHandler(this.pnlListPanel_Resize);
            // 
            // SongList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(53, 57, 66);
            this.Controls.Add(this.pnlListPanel);
            this.Controls.Add(this.pnlTitle);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "SongList";
            this.Size = new System.Drawing.Size(266, 259);
            this.buttonContainer.ResumeLayout(false);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.pnlListPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Panel pnlTitle;
        private GlassButton btnCloseSongSet;
        private GlassButton btnRefresh;
        private GlassButton btnOpenSongSet;
        private GlassButton btnEditSongSet;
        private System.Windows.Forms.ToolTip toolTip1;
        private GlassButton btnNewSetList;
        private GlassButton btnNewSong;
        private GlassButton btnSearchSong;
        private GlassButton btnEditSong;
        private ToolBarButton btnCloseSetList;
        private DevExpress.XtraEditors.XtraScrollableControl buttonContainer;
        private System.Windows.Forms.Panel pnlListPanel;
        private System.Windows.Forms.Panel pnlButtons;
    }
}
