namespace alraFen.liveChord.UI.Forms
{
    partial class SettingsForm
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.formBorder = new System.Windows.Forms.Panel();
            this.mainPanel = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.radTitleBar1 = new Telerik.WinControls.UI.RadTitleBar();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.pnlTvPanel = new System.Windows.Forms.Panel();
            this.tvOptions = new System.Windows.Forms.TreeView();
            this.pnlPropertyBorderPanel = new System.Windows.Forms.Panel();
            this.pnlPropertyPanel = new System.Windows.Forms.Panel();
            this.btnSave = new alraFen.liveChord.UI.Controls.GlassButton();
            this.btnApply = new alraFen.liveChord.UI.Controls.GlassButton();
            this.btnCancel = new alraFen.liveChord.UI.Controls.GlassButton();
            this.formBorder.SuspendLayout();
            this.mainPanel.SuspendLayout();
            this.splitContainerControl1.SuspendLayout();
            this.pnlTvPanel.SuspendLayout();
            this.pnlPropertyBorderPanel.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // formBorder
            // 
            this.formBorder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(57)))), ((int)(((byte)(66)))));
            this.formBorder.Controls.Add(this.mainPanel);
            this.formBorder.Controls.Add(this.panel2);
            this.formBorder.Controls.Add(this.radTitleBar1);
            this.formBorder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.formBorder.Location = new System.Drawing.Point(1, 1);
            this.formBorder.Name = "formBorder";
            this.formBorder.Size = new System.Drawing.Size(758, 598);
            this.formBorder.TabIndex = 0;
            // 
            // radTitleBar1
            // 
            this.radTitleBar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.radTitleBar1.Location = new System.Drawing.Point(0, 0);
            this.radTitleBar1.Name = "radTitleBar1";
            this.radTitleBar1.Size = new System.Drawing.Size(758, 26);
            this.radTitleBar1.TabIndex = 0;
            this.radTitleBar1.Text = "Options";
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.splitContainerControl1);
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(0, 26);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Padding = new System.Windows.Forms.Padding(4);
            this.mainPanel.Size = new System.Drawing.Size(758, 532);
            this.mainPanel.TabIndex = 1;
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.Location = new System.Drawing.Point(4, 4);
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.Controls.Add(this.pnlTvPanel);
            this.splitContainerControl1.Panel2.Controls.Add(this.pnlPropertyBorderPanel);
            this.splitContainerControl1.Size = new System.Drawing.Size(750, 524);
            this.splitContainerControl1.SplitterPosition = 190;
            this.splitContainerControl1.TabIndex = 0;
            // 
            // pnlTvPanel
            // 
            this.pnlTvPanel.Controls.Add(this.tvOptions);
            this.pnlTvPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTvPanel.Location = new System.Drawing.Point(0, 0);
            this.pnlTvPanel.Name = "pnlTvPanel";
            this.pnlTvPanel.Size = new System.Drawing.Size(190, 524);
            this.pnlTvPanel.TabIndex = 0;
            // 
            // tvOptions
            // 
            this.tvOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvOptions.HideSelection = false;
            this.tvOptions.Location = new System.Drawing.Point(0, 0);
            this.tvOptions.Name = "tvOptions";
            this.tvOptions.Size = new System.Drawing.Size(190, 524);
            this.tvOptions.TabIndex = 0;
            this.tvOptions.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvOptions_AfterSelect);
            // 
            // pnlPropertyBorderPanel
            // 
            this.pnlPropertyBorderPanel.BackColor = System.Drawing.Color.DimGray;
            this.pnlPropertyBorderPanel.Controls.Add(this.pnlPropertyPanel);
            this.pnlPropertyBorderPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPropertyBorderPanel.Location = new System.Drawing.Point(0, 0);
            this.pnlPropertyBorderPanel.Name = "pnlPropertyBorderPanel";
            this.pnlPropertyBorderPanel.Padding = new System.Windows.Forms.Padding(1);
            this.pnlPropertyBorderPanel.Size = new System.Drawing.Size(554, 524);
            this.pnlPropertyBorderPanel.TabIndex = 0;
            // 
            // pnlPropertyPanel
            // 
            this.pnlPropertyPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(57)))), ((int)(((byte)(66)))));
            this.pnlPropertyPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPropertyPanel.Location = new System.Drawing.Point(1, 1);
            this.pnlPropertyPanel.Name = "pnlPropertyPanel";
            this.pnlPropertyPanel.Size = new System.Drawing.Size(552, 522);
            this.pnlPropertyPanel.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnSave);
            this.panel2.Controls.Add(this.btnApply);
            this.panel2.Controls.Add(this.btnCancel);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 558);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(758, 40);
            this.panel2.TabIndex = 2;
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.ForeColor = System.Drawing.Color.Black;
            this.btnSave.Location = new System.Drawing.Point(509, 8);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 25);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnApply
            // 
            this.btnApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnApply.ForeColor = System.Drawing.Color.Black;
            this.btnApply.Location = new System.Drawing.Point(590, 8);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(75, 25);
            this.btnApply.TabIndex = 1;
            this.btnApply.Text = "Apply";
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.ForeColor = System.Drawing.Color.Black;
            this.btnCancel.Location = new System.Drawing.Point(671, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // SettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DimGray;
            this.ClientSize = new System.Drawing.Size(760, 600);
            this.Controls.Add(this.formBorder);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SettingsForm";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Options";
            this.Load += new System.EventHandler(this.SettingsForm_Load);
            this.formBorder.ResumeLayout(false);
            this.mainPanel.ResumeLayout(false);
            this.splitContainerControl1.ResumeLayout(false);
            this.pnlTvPanel.ResumeLayout(false);
            this.pnlPropertyBorderPanel.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
