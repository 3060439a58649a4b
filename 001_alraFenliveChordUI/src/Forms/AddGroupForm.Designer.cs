namespace alraFen.liveChord.UI.Forms
{
    partial class AddGroupForm
    {
        private System.ComponentModel.IContainer components = null;

        private Telerik.WinControls.UI.RadTitleBar radTitleBar1;
        private System.Windows.Forms.Panel pnlFormBorder;
        private System.Windows.Forms.TableLayoutPanel tlpFields;
        private System.Windows.Forms.Panel pnlButtons;
        private alraFen.liveChord.UI.Controls.GlassButton btnOK;
        private alraFen.liveChord.UI.Controls.GlassButton btnCancel;
        private System.Windows.Forms.Label lblGroupName;
        private System.Windows.Forms.TextBox tbGroupName;
        private System.Windows.Forms.Label lblGroupDescription;
        private System.Windows.Forms.TextBox tbGroupDescription;
        private System.Windows.Forms.Label lblMembers;
        private System.Windows.Forms.CheckedListBox clbMembers;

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
            this.radTitleBar1 = new Telerik.WinControls.UI.RadTitleBar();
            this.pnlFormBorder = new System.Windows.Forms.Panel();
            this.tlpFields = new System.Windows.Forms.TableLayoutPanel();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnOK = new alraFen.liveChord.UI.Controls.GlassButton();
            this.btnCancel = new alraFen.liveChord.UI.Controls.GlassButton();
            this.lblGroupName = new System.Windows.Forms.Label();
            this.tbGroupName = new System.Windows.Forms.TextBox();
            this.lblGroupDescription = new System.Windows.Forms.Label();
            this.tbGroupDescription = new System.Windows.Forms.TextBox();
            this.lblMembers = new System.Windows.Forms.Label();
            this.clbMembers = new System.Windows.Forms.CheckedListBox();
            this.pnlFormBorder.SuspendLayout();
            this.tlpFields.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFormBorder
            // 
            this.pnlFormBorder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(57)))), ((int)(((byte)(66)))));
            this.pnlFormBorder.Controls.Add(this.tlpFields);
            this.pnlFormBorder.Controls.Add(this.pnlButtons);
            this.pnlFormBorder.Controls.Add(this.radTitleBar1);
            this.pnlFormBorder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFormBorder.Name = "pnlFormBorder";
            this.pnlFormBorder.TabIndex = 0;
            // 
            // radTitleBar1
            // 
            this.radTitleBar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.radTitleBar1.Name = "radTitleBar1";
            this.radTitleBar1.Size = new System.Drawing.Size(398, 26);
            this.radTitleBar1.TabIndex = 0;
            this.radTitleBar1.Text = "Team Group";
            // 
            // tlpFields
            // 
            this.tlpFields.ColumnCount = 2;
            this.tlpFields.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.tlpFields.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpFields.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpFields.Name = "tlpFields";
            this.tlpFields.Padding = new System.Windows.Forms.Padding(8);
            this.tlpFields.RowCount = 3;
            this.tlpFields.TabIndex = 1;
            this.tlpFields.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpFields.Controls.Add(this.lblGroupName, 0, 0);
            this.tlpFields.Controls.Add(this.tbGroupName, 1, 0);
            this.tlpFields.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpFields.Controls.Add(this.lblGroupDescription, 0, 1);
            this.tlpFields.Controls.Add(this.tbGroupDescription, 1, 1);
            this.tlpFields.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 220F));
            this.tlpFields.Controls.Add(this.lblMembers, 0, 2);
            this.tlpFields.Controls.Add(this.clbMembers, 1, 2);
            // 
            // lblGroupName
            // 
            this.lblGroupName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblGroupName.ForeColor = System.Drawing.Color.White;
            this.lblGroupName.Name = "lblGroupName";
            this.lblGroupName.Text = "Group Name:";
            this.lblGroupName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbGroupName
            // 
            this.tbGroupName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbGroupName.Name = "tbGroupName";
            this.tbGroupName.TabIndex = 0;
            // 
            // lblGroupDescription
            // 
            this.lblGroupDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblGroupDescription.ForeColor = System.Drawing.Color.White;
            this.lblGroupDescription.Name = "lblGroupDescription";
            this.lblGroupDescription.Text = "Description:";
            this.lblGroupDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbGroupDescription
            // 
            this.tbGroupDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbGroupDescription.Name = "tbGroupDescription";
            this.tbGroupDescription.TabIndex = 1;
            // 
            // lblMembers
            // 
            this.lblMembers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMembers.ForeColor = System.Drawing.Color.White;
            this.lblMembers.Name = "lblMembers";
            this.lblMembers.Text = "Members:";
            this.lblMembers.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // clbMembers
            // 
            this.clbMembers.BackColor = System.Drawing.Color.White;
            this.clbMembers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clbMembers.Name = "clbMembers";
            this.clbMembers.TabIndex = 2;
            this.clbMembers.CheckOnClick = true;
            this.clbMembers.IntegralHeight = false;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnOK);
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(398, 40);
            this.pnlButtons.TabIndex = 2;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.ForeColor = System.Drawing.Color.Black;
            this.btnOK.Location = new System.Drawing.Point(228, 8);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.ForeColor = System.Drawing.Color.Black;
            this.btnCancel.Location = new System.Drawing.Point(309, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // AddGroupForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DimGray;
            this.ClientSize = new System.Drawing.Size(400, 356);
            this.Controls.Add(this.pnlFormBorder);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "AddGroupForm";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Team Group";
            this.pnlFormBorder.ResumeLayout(false);
            this.tlpFields.ResumeLayout(false);
            this.tlpFields.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
