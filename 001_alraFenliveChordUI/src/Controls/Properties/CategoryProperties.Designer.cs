namespace alraFen.liveChord.UI.Controls.Properties {
	partial class CategoryProperties {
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
		private void InitializeComponent() {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle27 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle28 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle30 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle29 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle31 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle32 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle33 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle35 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle36 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle37 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle39 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle40 = new System.Windows.Forms.DataGridViewCellStyle();
            this.gcProperties = new DevExpress.XtraEditors.GroupControl();
            this.dgvSetListThemes = new System.Windows.Forms.DataGridView();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.tpSetListThemes = new DevExpress.XtraTab.XtraTabPage();
            this.btnDefaultThemes = new alraFen.liveChord.UI.Controls.GlassButton();
            this.btnDeleteTheme = new alraFen.liveChord.UI.Controls.GlassButton();
            this.tpGenres = new DevExpress.XtraTab.XtraTabPage();
            this.btnDefaultGenres = new alraFen.liveChord.UI.Controls.GlassButton();
            this.btnDeleteGenre = new alraFen.liveChord.UI.Controls.GlassButton();
            this.tpAttachmentTypes = new DevExpress.XtraTab.XtraTabPage();
            this.btnDefaultAttachmentTypes = new alraFen.liveChord.UI.Controls.GlassButton();
            this.btnDeleteAttachmentType = new alraFen.liveChord.UI.Controls.GlassButton();
            this.tpSongAttributes = new DevExpress.XtraTab.XtraTabPage();
            this.btnDeleteSongAttribute = new alraFen.liveChord.UI.Controls.GlassButton();
            this.btnSongAttributesDefaults = new alraFen.liveChord.UI.Controls.GlassButton();
            this.dgvGenres = new System.Windows.Forms.DataGridView();
            this.colGenreID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colGenreName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colGenreDesc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvAttachmentTypes = new System.Windows.Forms.DataGridView();
            this.colSongAttachmentTypeID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSongAttachmentTypeName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSongAttachmentTypeDesc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvSongAttributes = new System.Windows.Forms.DataGridView();
            this.colSongAttributeID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSongAttributeName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSongAttributeComments = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAgendaThemeID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAgendaThemeName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAgendaThemeDesc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gcProperties)).BeginInit();
            this.gcProperties.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.tpSetListThemes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSetListThemes)).BeginInit();
            this.tpGenres.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGenres)).BeginInit();
            this.tpAttachmentTypes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAttachmentTypes)).BeginInit();
            this.tpSongAttributes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSongAttributes)).BeginInit();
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
            this.gcProperties.Text = "Categories/Attributes";
            // 
            // dgvSetListThemes
            // 
            this.dgvSetListThemes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvSetListThemes.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.ColumnHeader;
            dataGridViewCellStyle27.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle27.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle27.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle27.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle27.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle27.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle27.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvSetListThemes.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle27;
            this.dgvSetListThemes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSetListThemes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colAgendaThemeID,
            this.colAgendaThemeName,
            this.colAgendaThemeDesc});
            this.dgvSetListThemes.Location = new System.Drawing.Point(3, 6);
            this.dgvSetListThemes.Name = "dgvSetListThemes";
            this.dgvSetListThemes.RowHeadersWidth = 25;
            this.dgvSetListThemes.Size = new System.Drawing.Size(373, 419);
            this.dgvSetListThemes.TabIndex = 3;
            this.dgvSetListThemes.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvSetListThemes_DataError);
            this.dgvSetListThemes.Validating += new System.ComponentModel.CancelEventHandler(this.dgvSetListThemes_Validating);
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
            this.xtraTabControl1.SelectedTabPage = this.tpSetListThemes;
            this.xtraTabControl1.Size = new System.Drawing.Size(385, 487);
            this.xtraTabControl1.TabIndex = 6;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tpSetListThemes,
            this.tpGenres,
            this.tpAttachmentTypes,
            this.tpSongAttributes});
            // 
            // tpSetListThemes
            // 
            this.tpSetListThemes.Controls.Add(this.btnDefaultThemes);
            this.tpSetListThemes.Controls.Add(this.btnDeleteTheme);
            this.tpSetListThemes.Controls.Add(this.dgvSetListThemes);
            this.tpSetListThemes.Name = "tpSetListThemes";
            this.tpSetListThemes.Size = new System.Drawing.Size(379, 459);
            this.tpSetListThemes.Text = "Set List Themes";
            // 
            // btnDefaultThemes
            // 
            this.btnDefaultThemes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDefaultThemes.ForeColor = System.Drawing.Color.Black;
            this.btnDefaultThemes.InnerBorderColor = System.Drawing.Color.Transparent;
            this.btnDefaultThemes.LargeImage = null;
            this.btnDefaultThemes.Location = new System.Drawing.Point(7, 431);
            this.btnDefaultThemes.Name = "btnDefaultThemes";
            this.btnDefaultThemes.Size = new System.Drawing.Size(75, 23);
            this.btnDefaultThemes.SmallImage = null;
            this.btnDefaultThemes.TabIndex = 24;
            this.btnDefaultThemes.Text = "Defaults";
            this.btnDefaultThemes.UseSmallImage = false;
            this.btnDefaultThemes.Click += new System.EventHandler(this.btnDefaultThemes_Click);
            // 
            // btnDeleteTheme
            // 
            this.btnDeleteTheme.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDeleteTheme.ForeColor = System.Drawing.Color.Black;
            this.btnDeleteTheme.InnerBorderColor = System.Drawing.Color.Transparent;
            this.btnDeleteTheme.LargeImage = null;
            this.btnDeleteTheme.Location = new System.Drawing.Point(297, 431);
            this.btnDeleteTheme.Name = "btnDeleteTheme";
            this.btnDeleteTheme.Size = new System.Drawing.Size(75, 23);
            this.btnDeleteTheme.SmallImage = null;
            this.btnDeleteTheme.TabIndex = 23;
            this.btnDeleteTheme.Text = "Delete";
            this.btnDeleteTheme.UseSmallImage = false;
            this.btnDeleteTheme.Click += new System.EventHandler(this.btnDeleteTheme_Click);
            // 
            // tpGenres
            // 
            this.tpGenres.Controls.Add(this.btnDefaultGenres);
            this.tpGenres.Controls.Add(this.btnDeleteGenre);
            this.tpGenres.Controls.Add(this.dgvGenres);
            this.tpGenres.Name = "tpGenres";
            this.tpGenres.Size = new System.Drawing.Size(379, 459);
            this.tpGenres.Text = "Genres";
            // 
            // btnDefaultGenres
            // 
            this.btnDefaultGenres.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDefaultGenres.ForeColor = System.Drawing.Color.Black;
            this.btnDefaultGenres.InnerBorderColor = System.Drawing.Color.Transparent;
            this.btnDefaultGenres.LargeImage = null;
            this.btnDefaultGenres.Location = new System.Drawing.Point(7, 431);
            this.btnDefaultGenres.Name = "btnDefaultGenres";
            this.btnDefaultGenres.Size = new System.Drawing.Size(75, 23);
            this.btnDefaultGenres.SmallImage = null;
            this.btnDefaultGenres.TabIndex = 24;
            this.btnDefaultGenres.Text = "Defaults";
            this.btnDefaultGenres.UseSmallImage = false;
            this.btnDefaultGenres.Click += new System.EventHandler(this.btnDefaultGenres_Click);
            // 
            // btnDeleteGenre
            // 
            this.btnDeleteGenre.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDeleteGenre.ForeColor = System.Drawing.Color.Black;
            this.btnDeleteGenre.InnerBorderColor = System.Drawing.Color.Transparent;
            this.btnDeleteGenre.LargeImage = null;
            this.btnDeleteGenre.Location = new System.Drawing.Point(297, 431);
            this.btnDeleteGenre.Name = "btnDeleteGenre";
            this.btnDeleteGenre.Size = new System.Drawing.Size(75, 23);
            this.btnDeleteGenre.SmallImage = null;
            this.btnDeleteGenre.TabIndex = 23;
            this.btnDeleteGenre.Text = "Delete";
            this.btnDeleteGenre.UseSmallImage = false;
            this.btnDeleteGenre.Click += new System.EventHandler(this.btnDeleteGenre_Click);
            // 
            // tpAttachmentTypes
            // 
            this.tpAttachmentTypes.Controls.Add(this.btnDefaultAttachmentTypes);
            this.tpAttachmentTypes.Controls.Add(this.btnDeleteAttachmentType);
            this.tpAttachmentTypes.Controls.Add(this.dgvAttachmentTypes);
            this.tpAttachmentTypes.Name = "tpAttachmentTypes";
            this.tpAttachmentTypes.Size = new System.Drawing.Size(379, 459);
            this.tpAttachmentTypes.Text = "Attachment Types";
            // 
            // btnDefaultAttachmentTypes
            // 
            this.btnDefaultAttachmentTypes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDefaultAttachmentTypes.ForeColor = System.Drawing.Color.Black;
            this.btnDefaultAttachmentTypes.InnerBorderColor = System.Drawing.Color.Transparent;
            this.btnDefaultAttachmentTypes.LargeImage = null;
            this.btnDefaultAttachmentTypes.Location = new System.Drawing.Point(7, 431);
            this.btnDefaultAttachmentTypes.Name = "btnDefaultAttachmentTypes";
            this.btnDefaultAttachmentTypes.Size = new System.Drawing.Size(75, 23);
            this.btnDefaultAttachmentTypes.SmallImage = null;
            this.btnDefaultAttachmentTypes.TabIndex = 22;
            this.btnDefaultAttachmentTypes.Text = "Defaults";
            this.btnDefaultAttachmentTypes.UseSmallImage = false;
            this.btnDefaultAttachmentTypes.Click += new System.EventHandler(this.btnDefaultAttachmentTypes_Click);
            // 
            // btnDeleteAttachmentType
            // 
            this.btnDeleteAttachmentType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDeleteAttachmentType.ForeColor = System.Drawing.Color.Black;
            this.btnDeleteAttachmentType.InnerBorderColor = System.Drawing.Color.Transparent;
            this.btnDeleteAttachmentType.LargeImage = null;
            this.btnDeleteAttachmentType.Location = new System.Drawing.Point(297, 431);
            this.btnDeleteAttachmentType.Name = "btnDeleteAttachmentType";
            this.btnDeleteAttachmentType.Size = new System.Drawing.Size(75, 23);
            this.btnDeleteAttachmentType.SmallImage = null;
            this.btnDeleteAttachmentType.TabIndex = 21;
            this.btnDeleteAttachmentType.Text = "Delete";
            this.btnDeleteAttachmentType.UseSmallImage = false;
            this.btnDeleteAttachmentType.Click += new System.EventHandler(this.btnDeleteAttachmentType_Click);
            // 
            // tpSongAttributes
            // 
            this.tpSongAttributes.Controls.Add(this.btnDeleteSongAttribute);
            this.tpSongAttributes.Controls.Add(this.btnSongAttributesDefaults);
            this.tpSongAttributes.Controls.Add(this.dgvSongAttributes);
            this.tpSongAttributes.Name = "tpSongAttributes";
            this.tpSongAttributes.Size = new System.Drawing.Size(379, 459);
            this.tpSongAttributes.Text = "Song Attributes";
            // 
            // btnDeleteSongAttribute
            // 
            this.btnDeleteSongAttribute.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDeleteSongAttribute.ForeColor = System.Drawing.Color.Black;
            this.btnDeleteSongAttribute.InnerBorderColor = System.Drawing.Color.Transparent;
            this.btnDeleteSongAttribute.LargeImage = null;
            this.btnDeleteSongAttribute.Location = new System.Drawing.Point(297, 431);
            this.btnDeleteSongAttribute.Name = "btnDeleteSongAttribute";
            this.btnDeleteSongAttribute.Size = new System.Drawing.Size(75, 23);
            this.btnDeleteSongAttribute.SmallImage = null;
            this.btnDeleteSongAttribute.TabIndex = 20;
            this.btnDeleteSongAttribute.Text = "Delete";
            this.btnDeleteSongAttribute.UseSmallImage = false;
            this.btnDeleteSongAttribute.Click += new System.EventHandler(this.btnDeleteSongAttribute_Click);
            // 
            // btnSongAttributesDefaults
            // 
            this.btnSongAttributesDefaults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSongAttributesDefaults.ForeColor = System.Drawing.Color.Black;
            this.btnSongAttributesDefaults.InnerBorderColor = System.Drawing.Color.Transparent;
            this.btnSongAttributesDefaults.LargeImage = null;
            this.btnSongAttributesDefaults.Location = new System.Drawing.Point(7, 431);
            this.btnSongAttributesDefaults.Name = "btnSongAttributesDefaults";
            this.btnSongAttributesDefaults.Size = new System.Drawing.Size(75, 23);
            this.btnSongAttributesDefaults.SmallImage = null;
            this.btnSongAttributesDefaults.TabIndex = 19;
            this.btnSongAttributesDefaults.Text = "Defaults";
            this.btnSongAttributesDefaults.UseSmallImage = false;
            this.btnSongAttributesDefaults.Click += new System.EventHandler(this.btnSongAttributeDefaults_Click);
            // 
            // dgvGenres
            // 
            this.dgvGenres.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvGenres.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.ColumnHeader;
            dataGridViewCellStyle29.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle29.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle29.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle29.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle29.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle29.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle29.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvGenres.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle29;
            this.dgvGenres.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvGenres.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colGenreID,
            this.colGenreName,
            this.colGenreDesc});
            this.dgvGenres.Location = new System.Drawing.Point(3, 6);
            this.dgvGenres.Name = "dgvGenres";
            this.dgvGenres.RowHeadersWidth = 25;
            this.dgvGenres.Size = new System.Drawing.Size(377, 419);
            this.dgvGenres.TabIndex = 4;
            this.dgvGenres.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvGenres_DataError);
            this.dgvGenres.Validating += new System.ComponentModel.CancelEventHandler(this.dgvGenres_Validating);
            // 
            // colGenreID
            // 
            this.colGenreID.DataPropertyName = "GenreID";
            dataGridViewCellStyle31.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle31.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            dataGridViewCellStyle31.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle31.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle31.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            dataGridViewCellStyle31.SelectionForeColor = System.Drawing.Color.Black;
            this.colGenreID.DefaultCellStyle = dataGridViewCellStyle31;
            this.colGenreID.HeaderText = "ID";
            this.colGenreID.Name = "colGenreID";
            this.colGenreID.ReadOnly = true;
            this.colGenreID.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colGenreID.Visible = false;
            this.colGenreID.Width = 43;
            // 
            // colGenreName
            // 
            this.colGenreName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colGenreName.DataPropertyName = "GenreName";
            dataGridViewCellStyle32.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle32.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle32.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle32.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle32.SelectionForeColor = System.Drawing.Color.Black;
            this.colGenreName.DefaultCellStyle = dataGridViewCellStyle32;
            this.colGenreName.HeaderText = "Genre";
            this.colGenreName.MinimumWidth = 150;
            this.colGenreName.Name = "colGenreName";
            this.colGenreName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colGenreName.Width = 150;
            // 
            // colGenreDesc
            // 
            this.colGenreDesc.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colGenreDesc.DataPropertyName = "GenreDesc";
            this.colGenreDesc.FillWeight = 80F;
            this.colGenreDesc.HeaderText = "Desc";
            this.colGenreDesc.MinimumWidth = 100;
            this.colGenreDesc.Name = "colGenreDesc";
            // 
            // dgvAttachmentTypes
            // 
            this.dgvAttachmentTypes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvAttachmentTypes.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.ColumnHeader;
            dataGridViewCellStyle33.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle33.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle33.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle33.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle33.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle33.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle33.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvAttachmentTypes.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle33;
            this.dgvAttachmentTypes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAttachmentTypes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSongAttachmentTypeID,
            this.colSongAttachmentTypeName,
            this.colSongAttachmentTypeDesc});
            this.dgvAttachmentTypes.Location = new System.Drawing.Point(3, 6);
            this.dgvAttachmentTypes.Name = "dgvAttachmentTypes";
            this.dgvAttachmentTypes.RowHeadersWidth = 25;
            this.dgvAttachmentTypes.Size = new System.Drawing.Size(377, 419);
            this.dgvAttachmentTypes.TabIndex = 5;
            this.dgvAttachmentTypes.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvAttachmentTypes_DataError);
            this.dgvAttachmentTypes.Validating += new System.ComponentModel.CancelEventHandler(this.dgvAttachmentTypes_Validating);
            // 
            // colSongAttachmentTypeID
            // 
            this.colSongAttachmentTypeID.DataPropertyName = "SongAttachmentTypeID";
            dataGridViewCellStyle35.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle35.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            dataGridViewCellStyle35.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle35.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle35.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            dataGridViewCellStyle35.SelectionForeColor = System.Drawing.Color.Black;
            this.colSongAttachmentTypeID.DefaultCellStyle = dataGridViewCellStyle35;
            this.colSongAttachmentTypeID.HeaderText = "ID";
            this.colSongAttachmentTypeID.Name = "colSongAttachmentTypeID";
            this.colSongAttachmentTypeID.ReadOnly = true;
            this.colSongAttachmentTypeID.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSongAttachmentTypeID.Visible = false;
            this.colSongAttachmentTypeID.Width = 43;
            // 
            // colSongAttachmentTypeName
            // 
            this.colSongAttachmentTypeName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colSongAttachmentTypeName.DataPropertyName = "SongAttachmentTypeName";
            dataGridViewCellStyle36.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle36.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle36.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle36.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle36.SelectionForeColor = System.Drawing.Color.Black;
            this.colSongAttachmentTypeName.DefaultCellStyle = dataGridViewCellStyle36;
            this.colSongAttachmentTypeName.HeaderText = "Attachment Type";
            this.colSongAttachmentTypeName.MinimumWidth = 150;
            this.colSongAttachmentTypeName.Name = "colSongAttachmentTypeName";
            this.colSongAttachmentTypeName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colSongAttachmentTypeName.Width = 150;
            // 
            // colSongAttachmentTypeDesc
            // 
            this.colSongAttachmentTypeDesc.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colSongAttachmentTypeDesc.DataPropertyName = "SongAttachmentTypeDesc";
            this.colSongAttachmentTypeDesc.FillWeight = 80F;
            this.colSongAttachmentTypeDesc.HeaderText = "Desc";
            this.colSongAttachmentTypeDesc.MinimumWidth = 100;
            this.colSongAttachmentTypeDesc.Name = "colSongAttachmentTypeDesc";
            // 
            // dgvSongAttributes
            // 
            this.dgvSongAttributes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvSongAttributes.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.ColumnHeader;
            dataGridViewCellStyle37.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle37.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle37.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle37.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle37.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle37.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle37.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvSongAttributes.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle37;
            this.dgvSongAttributes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSongAttributes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSongAttributeID,
            this.colSongAttributeName,
            this.colSongAttributeComments});
            this.dgvSongAttributes.Location = new System.Drawing.Point(3, 6);
            this.dgvSongAttributes.Name = "dgvSongAttributes";
            this.dgvSongAttributes.RowHeadersWidth = 25;
            this.dgvSongAttributes.Size = new System.Drawing.Size(377, 419);
            this.dgvSongAttributes.TabIndex = 5;
            this.dgvSongAttributes.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvSongAttribute_DataError);
            this.dgvSongAttributes.Validating += new System.ComponentModel.CancelEventHandler(this.dgvSongAttribute_Validating);
            // 
            // colSongAttributeID
            // 
            this.colSongAttributeID.DataPropertyName = "SongAttributeID";
            dataGridViewCellStyle39.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle39.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            dataGridViewCellStyle39.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle39.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle39.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            dataGridViewCellStyle39.SelectionForeColor = System.Drawing.Color.Black;
            this.colSongAttributeID.DefaultCellStyle = dataGridViewCellStyle39;
            this.colSongAttributeID.HeaderText = "ID";
            this.colSongAttributeID.Name = "colSongAttributeID";
            this.colSongAttributeID.ReadOnly = true;
            this.colSongAttributeID.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSongAttributeID.Visible = false;
            this.colSongAttributeID.Width = 43;
            // 
            // colSongAttributeName
            // 
            this.colSongAttributeName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colSongAttributeName.DataPropertyName = "SongAttributeName";
            dataGridViewCellStyle40.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle40.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle40.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle40.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle40.SelectionForeColor = System.Drawing.Color.Black;
            this.colSongAttributeName.DefaultCellStyle = dataGridViewCellStyle40;
            this.colSongAttributeName.HeaderText = "Attribute";
            this.colSongAttributeName.MinimumWidth = 100;
            this.colSongAttributeName.Name = "colSongAttributeName";
            this.colSongAttributeName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // colSongAttributeComments
            // 
            this.colSongAttributeComments.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colSongAttributeComments.DataPropertyName = "SongAttributeComments";
            this.colSongAttributeComments.FillWeight = 80F;
            this.colSongAttributeComments.HeaderText = "Desc";
            this.colSongAttributeComments.MinimumWidth = 50;
            this.colSongAttributeComments.Name = "colSongAttributeComments";
            // 
            // colAgendaThemeID
            // 
            this.colAgendaThemeID.DataPropertyName = "AgendaThemeID";
            dataGridViewCellStyle28.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle28.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            dataGridViewCellStyle28.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle28.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle28.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            dataGridViewCellStyle28.SelectionForeColor = System.Drawing.Color.Black;
            this.colAgendaThemeID.DefaultCellStyle = dataGridViewCellStyle28;
            this.colAgendaThemeID.HeaderText = "ID";
            this.colAgendaThemeID.Name = "colAgendaThemeID";
            this.colAgendaThemeID.ReadOnly = true;
            this.colAgendaThemeID.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colAgendaThemeID.Visible = false;
            this.colAgendaThemeID.Width = 43;
            // 
            // colAgendaThemeName
            // 
            this.colAgendaThemeName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colAgendaThemeName.DataPropertyName = "AgendaThemeName";
            dataGridViewCellStyle30.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle30.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle30.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle30.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle30.SelectionForeColor = System.Drawing.Color.Black;
            this.colAgendaThemeName.DefaultCellStyle = dataGridViewCellStyle30;
            this.colAgendaThemeName.HeaderText = "Theme";
            this.colAgendaThemeName.MinimumWidth = 150;
            this.colAgendaThemeName.Name = "colAgendaThemeName";
            this.colAgendaThemeName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colAgendaThemeName.Width = 150;
            // 
            // colAgendaThemeDesc
            // 
            this.colAgendaThemeDesc.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colAgendaThemeDesc.DataPropertyName = "AgendaThemeDesc";
            this.colAgendaThemeDesc.FillWeight = 80F;
            this.colAgendaThemeDesc.HeaderText = "Desc";
            this.colAgendaThemeDesc.MinimumWidth = 100;
            this.colAgendaThemeDesc.Name = "colAgendaThemeDesc";
            // 
            // CategoryProperties
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(57)))), ((int)(((byte)(66)))));
            this.Controls.Add(this.gcProperties);
            this.Name = "CategoryProperties";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.Size = new System.Drawing.Size(403, 525);
            this.Load += new System.EventHandler(this.CategoryProperties_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gcProperties)).EndInit();
            this.gcProperties.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.tpSetListThemes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSetListThemes)).EndInit();
            this.tpGenres.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvGenres)).EndInit();
            this.tpAttachmentTypes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvAttachmentTypes)).EndInit();
            this.tpSongAttributes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSongAttributes)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion
		private DevExpress.XtraEditors.GroupControl gcProperties;
		private System.Windows.Forms.DataGridView dgvSetListThemes;
		private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
		private DevExpress.XtraTab.XtraTabPage tpSetListThemes;
		private DevExpress.XtraTab.XtraTabPage tpGenres;
		private DevExpress.XtraTab.XtraTabPage tpAttachmentTypes;
		private DevExpress.XtraTab.XtraTabPage tpSongAttributes;
		private System.Windows.Forms.DataGridView dgvGenres;
		private System.Windows.Forms.DataGridView dgvAttachmentTypes;
		private System.Windows.Forms.DataGridView dgvSongAttributes;
		private GlassButton btnDeleteSongAttribute;
		private GlassButton btnSongAttributesDefaults;
		private GlassButton btnDefaultThemes;
		private GlassButton btnDeleteTheme;
		private GlassButton btnDefaultGenres;
		private GlassButton btnDeleteGenre;
		private GlassButton btnDefaultAttachmentTypes;
		private GlassButton btnDeleteAttachmentType;
		private System.Windows.Forms.DataGridViewTextBoxColumn colGenreID;
		private System.Windows.Forms.DataGridViewTextBoxColumn colGenreName;
		private System.Windows.Forms.DataGridViewTextBoxColumn colGenreDesc;
		private System.Windows.Forms.DataGridViewTextBoxColumn colSongAttachmentTypeID;
		private System.Windows.Forms.DataGridViewTextBoxColumn colSongAttachmentTypeName;
		private System.Windows.Forms.DataGridViewTextBoxColumn colSongAttachmentTypeDesc;
		private System.Windows.Forms.DataGridViewTextBoxColumn colSongAttributeID;
		private System.Windows.Forms.DataGridViewTextBoxColumn colSongAttributeName;
		private System.Windows.Forms.DataGridViewTextBoxColumn colSongAttributeComments;
		private System.Windows.Forms.DataGridViewTextBoxColumn colAgendaThemeID;
		private System.Windows.Forms.DataGridViewTextBoxColumn colAgendaThemeName;
		private System.Windows.Forms.DataGridViewTextBoxColumn colAgendaThemeDesc;
	}
}
