namespace alraFen.liveChord.UI.Controls.Properties {
    partial class MusicProperties {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            this.gcProperties = new DevExpress.XtraEditors.GroupControl();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.tpSongTimings = new DevExpress.XtraTab.XtraTabPage();
            this.btnDeleteTiming = new GlassButton();
            this.btnTimingsDefaults = new GlassButton();
            this.dgvSongTimings = new System.Windows.Forms.DataGridView();
            this.colTimingID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTimingName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTimingComments = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tpSongSections = new DevExpress.XtraTab.XtraTabPage();
            this.btnDeleteSection = new GlassButton();
            this.lblSongSectionExample = new System.Windows.Forms.Label();
            this.lblSongSectionTitle = new System.Windows.Forms.Label();
            this.btnSectionDefaults = new GlassButton();
            this.dgvSongSections = new System.Windows.Forms.DataGridView();
            this.colKeyWordID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKeyWordName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKeyWordStartValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKeyWordEndValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gcProperties)).BeginInit();
            this.gcProperties.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.tpSongTimings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSongTimings)).BeginInit();
            this.tpSongSections.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSongSections)).BeginInit();
            this.SuspendLayout();
            // 
            // gcProperties
            // 
            this.gcProperties.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gcProperties.Controls.Add(this.xtraTabControl1);
            this.gcProperties.Location = new System.Drawing.Point(4, 4);
            this.gcProperties.LookAndFeel.SkinName = "Seven Classic";
            this.gcProperties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.gcProperties.Name = "gcProperties";
            this.gcProperties.Size = new System.Drawing.Size(395, 517);
            this.gcProperties.TabIndex = 1;
            this.gcProperties.Text = "Music";
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.xtraTabControl1.Location = new System.Drawing.Point(5, 25);
            this.xtraTabControl1.LookAndFeel.SkinName = "Money Twins";
            this.xtraTabControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.tpSongTimings;
            this.xtraTabControl1.Size = new System.Drawing.Size(385, 487);
            this.xtraTabControl1.TabIndex = 7;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tpSongTimings,
            this.tpSongSections});
            // 
            // tpSongTimings
            // 
            this.tpSongTimings.Controls.Add(this.btnDeleteTiming);
            this.tpSongTimings.Controls.Add(this.btnTimingsDefaults);
            this.tpSongTimings.Controls.Add(this.dgvSongTimings);
            this.tpSongTimings.Name = "tpSongTimings";
            this.tpSongTimings.Size = new System.Drawing.Size(379, 459);
            this.tpSongTimings.Text = "Song Timings";
            // 
            // btnDeleteTiming
            // 
            this.btnDeleteTiming.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDeleteTiming.ForeColor = System.Drawing.Color.Black;
            this.btnDeleteTiming.InnerBorderColor = System.Drawing.Color.Transparent;
            this.btnDeleteTiming.LargeImage = null;
            this.btnDeleteTiming.Location = new System.Drawing.Point(299, 431);
            this.btnDeleteTiming.Name = "btnDeleteTiming";
            this.btnDeleteTiming.Size = new System.Drawing.Size(75, 23);
            this.btnDeleteTiming.SmallImage = null;
            this.btnDeleteTiming.TabIndex = 18;
            this.btnDeleteTiming.Text = "Delete";
            this.btnDeleteTiming.UseSmallImage = false;
            this.btnDeleteTiming.Click += new System.EventHandler(this.btnDeleteTiming_Click);
            // 
            // btnTimingsDefaults
            // 
            this.btnTimingsDefaults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnTimingsDefaults.ForeColor = System.Drawing.Color.Black;
            this.btnTimingsDefaults.InnerBorderColor = System.Drawing.Color.Transparent;
            this.btnTimingsDefaults.LargeImage = null;
            this.btnTimingsDefaults.Location = new System.Drawing.Point(7, 431);
            this.btnTimingsDefaults.Name = "btnTimingsDefaults";
            this.btnTimingsDefaults.Size = new System.Drawing.Size(75, 23);
            this.btnTimingsDefaults.SmallImage = null;
            this.btnTimingsDefaults.TabIndex = 16;
            this.btnTimingsDefaults.Text = "Defaults";
            this.btnTimingsDefaults.UseSmallImage = false;
            this.btnTimingsDefaults.Click += new System.EventHandler(this.btnTimingsDefaults_Click);
            // 
            // dgvSongTimings
            // 
            this.dgvSongTimings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvSongTimings.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvSongTimings.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSongTimings.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colTimingID,
            this.colTimingName,
            this.colTimingComments});
            this.dgvSongTimings.Location = new System.Drawing.Point(4, 6);
            this.dgvSongTimings.Name = "dgvSongTimings";
            this.dgvSongTimings.RowHeadersWidth = 24;
            this.dgvSongTimings.Size = new System.Drawing.Size(371, 421);
            this.dgvSongTimings.TabIndex = 3;
            this.dgvSongTimings.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvSongTimings_DataError);
            this.dgvSongTimings.Validating += new System.ComponentModel.CancelEventHandler(this.dgvSongTimings_Validating);
            // 
            // colTimingID
            // 
            this.colTimingID.DataPropertyName = "TimingID";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Black;
            this.colTimingID.DefaultCellStyle = dataGridViewCellStyle4;
            this.colTimingID.HeaderText = "ID";
            this.colTimingID.Name = "colTimingID";
            this.colTimingID.ReadOnly = true;
            this.colTimingID.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colTimingID.Visible = false;
            // 
            // colTimingName
            // 
            this.colTimingName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colTimingName.DataPropertyName = "TimingName";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.Color.Black;
            this.colTimingName.DefaultCellStyle = dataGridViewCellStyle7;
            this.colTimingName.HeaderText = "Timing";
            this.colTimingName.MinimumWidth = 50;
            this.colTimingName.Name = "colTimingName";
            this.colTimingName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colTimingName.Width = 50;
            // 
            // colTimingComments
            // 
            this.colTimingComments.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colTimingComments.DataPropertyName = "TimingDesc";
            this.colTimingComments.HeaderText = "Comments";
            this.colTimingComments.MinimumWidth = 10;
            this.colTimingComments.Name = "colTimingComments";
            // 
            // tpSongSections
            // 
            this.tpSongSections.Controls.Add(this.btnDeleteSection);
            this.tpSongSections.Controls.Add(this.lblSongSectionExample);
            this.tpSongSections.Controls.Add(this.lblSongSectionTitle);
            this.tpSongSections.Controls.Add(this.btnSectionDefaults);
            this.tpSongSections.Controls.Add(this.dgvSongSections);
            this.tpSongSections.Name = "tpSongSections";
            this.tpSongSections.Size = new System.Drawing.Size(379, 459);
            this.tpSongSections.Text = "Song Sections";
            // 
            // btnDeleteSection
            // 
            this.btnDeleteSection.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDeleteSection.ForeColor = System.Drawing.Color.Black;
            this.btnDeleteSection.InnerBorderColor = System.Drawing.Color.Transparent;
            this.btnDeleteSection.LargeImage = null;
            this.btnDeleteSection.Location = new System.Drawing.Point(298, 431);
            this.btnDeleteSection.Name = "btnDeleteSection";
            this.btnDeleteSection.Size = new System.Drawing.Size(75, 23);
            this.btnDeleteSection.SmallImage = null;
            this.btnDeleteSection.TabIndex = 20;
            this.btnDeleteSection.Text = "Delete";
            this.btnDeleteSection.UseSmallImage = false;
            this.btnDeleteSection.Click += new System.EventHandler(this.btnDeleteSection_Click);
            // 
            // lblSongSectionExample
            // 
            this.lblSongSectionExample.Location = new System.Drawing.Point(19, 51);
            this.lblSongSectionExample.Name = "lblSongSectionExample";
            this.lblSongSectionExample.Size = new System.Drawing.Size(345, 60);
            this.lblSongSectionExample.TabIndex = 19;
            this.lblSongSectionExample.Text = "Example:";
            // 
            // lblSongSectionTitle
            // 
            this.lblSongSectionTitle.Location = new System.Drawing.Point(8, 11);
            this.lblSongSectionTitle.Name = "lblSongSectionTitle";
            this.lblSongSectionTitle.Size = new System.Drawing.Size(360, 36);
            this.lblSongSectionTitle.TabIndex = 18;
            this.lblSongSectionTitle.Text = "Use this page to manage your Song Sections.  Sections are the different divisions" +
                " of a song.";
            // 
            // btnSectionDefaults
            // 
            this.btnSectionDefaults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSectionDefaults.ForeColor = System.Drawing.Color.Black;
            this.btnSectionDefaults.InnerBorderColor = System.Drawing.Color.Transparent;
            this.btnSectionDefaults.LargeImage = null;
            this.btnSectionDefaults.Location = new System.Drawing.Point(7, 431);
            this.btnSectionDefaults.Name = "btnSectionDefaults";
            this.btnSectionDefaults.Size = new System.Drawing.Size(75, 23);
            this.btnSectionDefaults.SmallImage = null;
            this.btnSectionDefaults.TabIndex = 17;
            this.btnSectionDefaults.Text = "Defaults";
            this.btnSectionDefaults.UseSmallImage = false;
            this.btnSectionDefaults.Click += new System.EventHandler(this.btnSectionDefaults_Click);
            // 
            // dgvSongSections
            // 
            this.dgvSongSections.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvSongSections.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle8;
            this.dgvSongSections.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSongSections.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colKeyWordID,
            this.colKeyWordName,
            this.colKeyWordStartValue,
            this.colKeyWordEndValue});
            this.dgvSongSections.Location = new System.Drawing.Point(3, 119);
            this.dgvSongSections.Name = "dgvSongSections";
            this.dgvSongSections.RowHeadersVisible = false;
            this.dgvSongSections.Size = new System.Drawing.Size(377, 306);
            this.dgvSongSections.TabIndex = 5;
            this.dgvSongSections.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvSongSections_DataError);
            this.dgvSongSections.Validating += new System.ComponentModel.CancelEventHandler(this.dgvSongSections_Validating);
            // 
            // colKeyWordID
            // 
            this.colKeyWordID.DataPropertyName = "KeyWordID";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            dataGridViewCellStyle9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle9.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.Color.Black;
            this.colKeyWordID.DefaultCellStyle = dataGridViewCellStyle9;
            this.colKeyWordID.FillWeight = 90F;
            this.colKeyWordID.HeaderText = "ID";
            this.colKeyWordID.MinimumWidth = 85;
            this.colKeyWordID.Name = "colKeyWordID";
            this.colKeyWordID.ReadOnly = true;
            this.colKeyWordID.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colKeyWordID.Visible = false;
            this.colKeyWordID.Width = 85;
            // 
            // colKeyWordName
            // 
            this.colKeyWordName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colKeyWordName.DataPropertyName = "KeyWordName";
            this.colKeyWordName.HeaderText = "Section";
            this.colKeyWordName.MinimumWidth = 10;
            this.colKeyWordName.Name = "colKeyWordName";
            // 
            // colKeyWordStartValue
            // 
            this.colKeyWordStartValue.DataPropertyName = "KeyWordStartValue";
            this.colKeyWordStartValue.FillWeight = 50F;
            this.colKeyWordStartValue.HeaderText = "Start Tag";
            this.colKeyWordStartValue.MinimumWidth = 85;
            this.colKeyWordStartValue.Name = "colKeyWordStartValue";
            this.colKeyWordStartValue.Width = 85;
            // 
            // colKeyWordEndValue
            // 
            this.colKeyWordEndValue.DataPropertyName = "KeyWordEndValue";
            this.colKeyWordEndValue.FillWeight = 50F;
            this.colKeyWordEndValue.HeaderText = "End Tag";
            this.colKeyWordEndValue.MinimumWidth = 85;
            this.colKeyWordEndValue.Name = "colKeyWordEndValue";
            this.colKeyWordEndValue.Width = 85;
            // 
            // MusicProperties
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(57)))), ((int)(((byte)(66)))));
            this.Controls.Add(this.gcProperties);
            this.Name = "MusicProperties";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.Size = new System.Drawing.Size(403, 525);
            this.Load += new System.EventHandler(this.MusicProperties_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gcProperties)).EndInit();
            this.gcProperties.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.tpSongTimings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSongTimings)).EndInit();
            this.tpSongSections.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSongSections)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private DevExpress.XtraEditors.GroupControl gcProperties;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage tpSongTimings;
        private System.Windows.Forms.DataGridView dgvSongTimings;
        private DevExpress.XtraTab.XtraTabPage tpSongSections;
        private System.Windows.Forms.DataGridView dgvSongSections;
        private GlassButton btnTimingsDefaults;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTimingID;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTimingName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTimingComments;
        private GlassButton btnSectionDefaults;
        private GlassButton btnDeleteTiming;
        private GlassButton btnDeleteSection;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKeyWordID;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKeyWordName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKeyWordStartValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKeyWordEndValue;
        private System.Windows.Forms.Label lblSongSectionExample;
        private System.Windows.Forms.Label lblSongSectionTitle;
    }
}
