namespace alraFen.liveChord.UI.Controls.Properties
{
    partial class PresentationProperties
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.gcProperties = new DevExpress.XtraEditors.GroupControl();
            this.label4 = new System.Windows.Forms.Label();
            this.ceSectionColor = new DevExpress.XtraEditors.ColorEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.ceStaffColor = new DevExpress.XtraEditors.ColorEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlPreview = new System.Windows.Forms.Panel();
            this.lblSection = new System.Windows.Forms.Label();
            this.lblStaffSample = new System.Windows.Forms.Label();
            this.lblLyricSample = new System.Windows.Forms.Label();
            this.lblChordSample = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cbFonts = new DevExpress.XtraEditors.ComboBoxEdit();
            this.btnDefaults = new GlassButton();
            this.lblBackgroundColor = new System.Windows.Forms.Label();
            this.ceBackgroundColor = new DevExpress.XtraEditors.ColorEdit();
            this.lblLyricColor = new System.Windows.Forms.Label();
            this.ceLyricColor = new DevExpress.XtraEditors.ColorEdit();
            this.lblChordColor = new System.Windows.Forms.Label();
            this.ceChordColor = new DevExpress.XtraEditors.ColorEdit();
            ((System.ComponentModel.ISupportInitialize)(this.gcProperties)).BeginInit();
            this.gcProperties.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ceSectionColor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceStaffColor.Properties)).BeginInit();
            this.pnlPreview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbFonts.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceBackgroundColor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceLyricColor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceChordColor.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // gcProperties
            // 
            this.gcProperties.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gcProperties.Controls.Add(this.label4);
            this.gcProperties.Controls.Add(this.ceSectionColor);
            this.gcProperties.Controls.Add(this.label3);
            this.gcProperties.Controls.Add(this.ceStaffColor);
            this.gcProperties.Controls.Add(this.label1);
            this.gcProperties.Controls.Add(this.pnlPreview);
            this.gcProperties.Controls.Add(this.label2);
            this.gcProperties.Controls.Add(this.cbFonts);
            this.gcProperties.Controls.Add(this.btnDefaults);
            this.gcProperties.Controls.Add(this.lblBackgroundColor);
            this.gcProperties.Controls.Add(this.ceBackgroundColor);
            this.gcProperties.Controls.Add(this.lblLyricColor);
            this.gcProperties.Controls.Add(this.ceLyricColor);
            this.gcProperties.Controls.Add(this.lblChordColor);
            this.gcProperties.Controls.Add(this.ceChordColor);
            this.gcProperties.Location = new System.Drawing.Point(4, 4);
            this.gcProperties.LookAndFeel.SkinName = "Seven Classic";
            this.gcProperties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.gcProperties.Name = "gcProperties";
            this.gcProperties.Size = new System.Drawing.Size(395, 517);
            this.gcProperties.TabIndex = 1;
            this.gcProperties.Text = "Presentation";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(229, 124);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(96, 17);
            this.label4.TabIndex = 24;
            this.label4.Text = "Section Color:";
            // 
            // ceSectionColor
            // 
            this.ceSectionColor.EditValue = System.Drawing.Color.Empty;
            this.ceSectionColor.Location = new System.Drawing.Point(229, 149);
            this.ceSectionColor.Name = "ceSectionColor";
            this.ceSectionColor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ceSectionColor.Properties.CustomColors = new System.Drawing.Color[] {
                System.Drawing.Color.FromArgb(53, 57, 66),
                System.Drawing.Color.Empty,
                System.Drawing.Color.Empty,
                System.Drawing.Color.Empty,
                System.Drawing.Color.Empty,
                System.Drawing.Color.Empty,
                System.Drawing.Color.Empty,
                System.Drawing.Color.Empty,
                System.Drawing.Color.Empty,
                System.Drawing.Color.Empty,
                System.Drawing.Color.Empty,
                System.Drawing.Color.Empty,
                System.Drawing.Color.Empty,
                System.Drawing.Color.Empty,
                System.Drawing.Color.Empty,
                System.Drawing.Color.Empty};
            this.ceSectionColor.Size = new System.Drawing.Size(100, 20);
            this.ceSectionColor.TabIndex = 23;
            this.ceSectionColor.EditValueChanged += new System.EventHandler(this.ceSectionColor_EditValueChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(20, 251);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(78, 17);
            this.label3.TabIndex = 22;
            this.label3.Text = "Staff Color:";
            // 
            // ceStaffColor
            // 
            this.ceStaffColor.EditValue = System.Drawing.Color.Empty;
            this.ceStaffColor.Location = new System.Drawing.Point(20, 273);
            this.ceStaffColor.Name = "ceStaffColor";
            this.ceStaffColor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ceStaffColor.Size = new System.Drawing.Size(100, 20);
            this.ceStaffColor.TabIndex = 21;
            this.ceStaffColor.EditValueChanged += new System.EventHandler(this.ceStaffColor_EditValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(20, 327);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(61, 17);
            this.label1.TabIndex = 20;
            this.label1.Text = "Preview:";
            // 
            // pnlPreview
            // 
            this.pnlPreview.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlPreview.BackColor = System.Drawing.Color.Black;
            this.pnlPreview.Controls.Add(this.lblSection);
            this.pnlPreview.Controls.Add(this.lblStaffSample);
            this.pnlPreview.Controls.Add(this.lblLyricSample);
            this.pnlPreview.Controls.Add(this.lblChordSample);
            this.pnlPreview.Location = new System.Drawing.Point(20, 352);
            this.pnlPreview.Name = "pnlPreview";
            this.pnlPreview.Size = new System.Drawing.Size(351, 98);
            this.pnlPreview.TabIndex = 19;
            // 
            // lblSection
            // 
            this.lblSection.AutoEllipsis = true;
            this.lblSection.AutoSize = true;
            this.lblSection.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSection.ForeColor = System.Drawing.Color.White;
            this.lblSection.Location = new System.Drawing.Point(8, 14);
            this.lblSection.Name = "lblSection";
            this.lblSection.Size = new System.Drawing.Size(90, 20);
            this.lblSection.TabIndex = 3;
            this.lblSection.Text = "CHORUS:";
            // 
            // lblStaffSample
            // 
            this.lblStaffSample.AutoEllipsis = true;
            this.lblStaffSample.AutoSize = true;
            this.lblStaffSample.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStaffSample.ForeColor = System.Drawing.Color.White;
            this.lblStaffSample.Location = new System.Drawing.Point(205, 40);
            this.lblStaffSample.Name = "lblStaffSample";
            this.lblStaffSample.Size = new System.Drawing.Size(26, 20);
            this.lblStaffSample.TabIndex = 2;
            this.lblStaffSample.Text = ":||";
            // 
            // lblLyricSample
            // 
            this.lblLyricSample.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLyricSample.AutoEllipsis = true;
            this.lblLyricSample.AutoSize = true;
            this.lblLyricSample.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLyricSample.ForeColor = System.Drawing.Color.White;
            this.lblLyricSample.Location = new System.Drawing.Point(7, 63);
            this.lblLyricSample.Name = "lblLyricSample";
            this.lblLyricSample.Size = new System.Drawing.Size(289, 26);
            this.lblLyricSample.TabIndex = 1;
            this.lblLyricSample.Text = "This is a line of sample lyrics";
            // 
            // lblChordSample
            // 
            this.lblChordSample.AutoEllipsis = true;
            this.lblChordSample.AutoSize = true;
            this.lblChordSample.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblChordSample.ForeColor = System.Drawing.Color.Yellow;
            this.lblChordSample.Location = new System.Drawing.Point(8, 42);
            this.lblChordSample.Name = "lblChordSample";
            this.lblChordSample.Size = new System.Drawing.Size(183, 20);
            this.lblChordSample.TabIndex = 0;
            this.lblChordSample.Text = "C          D          F            G";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(20, 51);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 17);
            this.label2.TabIndex = 18;
            this.label2.Text = "Song Font:";
            // 
            // cbFonts
            // 
            this.cbFonts.EditValue = "Arial";
            this.cbFonts.Location = new System.Drawing.Point(20, 74);
            this.cbFonts.Name = "cbFonts";
            this.cbFonts.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbFonts.Properties.Sorted = true;
            this.cbFonts.Size = new System.Drawing.Size(222, 20);
            this.cbFonts.TabIndex = 17;
            this.cbFonts.SelectedIndexChanged += new System.EventHandler(this.cbFonts_SelectedIndexChanged);
            // 
            // btnDefaults
            // 
            this.btnDefaults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDefaults.ForeColor = System.Drawing.Color.Black;
            this.btnDefaults.InnerBorderColor = System.Drawing.Color.Transparent;
            this.btnDefaults.LargeImage = null;
            this.btnDefaults.Location = new System.Drawing.Point(5, 489);
            this.btnDefaults.Name = "btnDefaults";
            this.btnDefaults.Size = new System.Drawing.Size(75, 23);
            this.btnDefaults.SmallImage = null;
            this.btnDefaults.TabIndex = 16;
            this.btnDefaults.Text = "Default";
            this.btnDefaults.UseSmallImage = false;
            this.btnDefaults.Click += new System.EventHandler(this.btnDefaults_Click);
            // 
            // lblBackgroundColor
            // 
            this.lblBackgroundColor.AutoSize = true;
            this.lblBackgroundColor.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBackgroundColor.Location = new System.Drawing.Point(20, 124);
            this.lblBackgroundColor.Name = "lblBackgroundColor";
            this.lblBackgroundColor.Size = new System.Drawing.Size(125, 17);
            this.lblBackgroundColor.TabIndex = 5;
            this.lblBackgroundColor.Text = "Background Color:";
            // 
            // ceBackgroundColor
            // 
            this.ceBackgroundColor.EditValue = System.Drawing.Color.Empty;
            this.ceBackgroundColor.Location = new System.Drawing.Point(20, 149);
            this.ceBackgroundColor.Name = "ceBackgroundColor";
            this.ceBackgroundColor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ceBackgroundColor.Properties.CustomColors = new System.Drawing.Color[] {
                System.Drawing.Color.FromArgb(53, 57, 66),
                System.Drawing.Color.Empty,
                System.Drawing.Color.Empty,
                System.Drawing.Color.Empty,
                System.Drawing.Color.Empty,
                System.Drawing.Color.Empty,
                System.Drawing.Color.Empty,
                System.Drawing.Color.Empty,
                System.Drawing.Color.Empty,
                System.Drawing.Color.Empty,
                System.Drawing.Color.Empty,
                System.Drawing.Color.Empty,
                System.Drawing.Color.Empty,
                System.Drawing.Color.Empty,
                System.Drawing.Color.Empty,
                System.Drawing.Color.Empty};
            this.ceBackgroundColor.Size = new System.Drawing.Size(100, 20);
            this.ceBackgroundColor.TabIndex = 4;
            this.ceBackgroundColor.EditValueChanged += new System.EventHandler(this.ceBackgroundColor_EditValueChanged);
            // 
            // lblLyricColor
            // 
            this.lblLyricColor.AutoSize = true;
            this.lblLyricColor.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLyricColor.Location = new System.Drawing.Point(228, 187);
            this.lblLyricColor.Name = "lblLyricColor";
            this.lblLyricColor.Size = new System.Drawing.Size(79, 17);
            this.lblLyricColor.TabIndex = 3;
            this.lblLyricColor.Text = "Lyric Color:";
            // 
            // ceLyricColor
            // 
            this.ceLyricColor.EditValue = System.Drawing.Color.Empty;
            this.ceLyricColor.Location = new System.Drawing.Point(228, 210);
            this.ceLyricColor.Name = "ceLyricColor";
            this.ceLyricColor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ceLyricColor.Size = new System.Drawing.Size(100, 20);
            this.ceLyricColor.TabIndex = 2;
            this.ceLyricColor.EditValueChanged += new System.EventHandler(this.ceLyricColor_EditValueChanged);
            // 
            // lblChordColor
            // 
            this.lblChordColor.AutoSize = true;
            this.lblChordColor.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblChordColor.Location = new System.Drawing.Point(20, 187);
            this.lblChordColor.Name = "lblChordColor";
            this.lblChordColor.Size = new System.Drawing.Size(87, 17);
            this.lblChordColor.TabIndex = 1;
            this.lblChordColor.Text = "Chord Color:";
            // 
            // ceChordColor
            // 
            this.ceChordColor.EditValue = System.Drawing.Color.Empty;
            this.ceChordColor.Location = new System.Drawing.Point(20, 209);
            this.ceChordColor.Name = "ceChordColor";
            this.ceChordColor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ceChordColor.Size = new System.Drawing.Size(100, 20);
            this.ceChordColor.TabIndex = 0;
            this.ceChordColor.EditValueChanged += new System.EventHandler(this.ceChordColor_EditValueChanged);
            // 
            // PresentationProperties
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(53, 57, 66);
            this.Controls.Add(this.gcProperties);
            this.Name = "PresentationProperties";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.Size = new System.Drawing.Size(403, 525);
            this.Load += new System.EventHandler(this.PresentationProperties_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gcProperties)).EndInit();
            this.gcProperties.ResumeLayout(false);
            this.gcProperties.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ceSectionColor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceStaffColor.Properties)).EndInit();
            this.pnlPreview.ResumeLayout(false);
            this.pnlPreview.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbFonts.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceBackgroundColor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceLyricColor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceChordColor.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.GroupControl gcProperties;
        private System.Windows.Forms.Label lblBackgroundColor;
        private DevExpress.XtraEditors.ColorEdit ceBackgroundColor;
        private System.Windows.Forms.Label lblLyricColor;
        private DevExpress.XtraEditors.ColorEdit ceLyricColor;
        private System.Windows.Forms.Label lblChordColor;
        private DevExpress.XtraEditors.ColorEdit ceChordColor;
        private GlassButton btnDefaults;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.ComboBoxEdit cbFonts;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnlPreview;
        private System.Windows.Forms.Label lblLyricSample;
        private System.Windows.Forms.Label lblChordSample;
        private System.Windows.Forms.Label label3;
        private DevExpress.XtraEditors.ColorEdit ceStaffColor;
        private System.Windows.Forms.Label lblStaffSample;
        private System.Windows.Forms.Label label4;
        private DevExpress.XtraEditors.ColorEdit ceSectionColor;
        private System.Windows.Forms.Label lblSection;
    }
}
