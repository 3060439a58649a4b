namespace alraFen.liveChord.UI.Controls.Properties
{
    partial class EmailAccountProperties
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.TableLayoutPanel tlpFields;
        private System.Windows.Forms.Label lblHost;
        private System.Windows.Forms.TextBox tbHost;
        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.NumericUpDown nudPort;
        private System.Windows.Forms.CheckBox cbUseSSL;
        private System.Windows.Forms.Label lblUserID;
        private System.Windows.Forms.TextBox tbUserID;
        private System.Windows.Forms.Label lblPassWord;
        private System.Windows.Forms.TextBox tbPassWord;
        private System.Windows.Forms.Label lblFromEmailAddress;
        private System.Windows.Forms.TextBox tbFromEmailAddress;
        private System.Windows.Forms.Label lblDisplayName;
        private System.Windows.Forms.TextBox tbDisplayName;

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
            this.lblTitle = new System.Windows.Forms.Label();
            this.tlpFields = new System.Windows.Forms.TableLayoutPanel();
            this.lblHost = new System.Windows.Forms.Label();
            this.tbHost = new System.Windows.Forms.TextBox();
            this.lblPort = new System.Windows.Forms.Label();
            this.nudPort = new System.Windows.Forms.NumericUpDown();
            this.cbUseSSL = new System.Windows.Forms.CheckBox();
            this.lblUserID = new System.Windows.Forms.Label();
            this.tbUserID = new System.Windows.Forms.TextBox();
            this.lblPassWord = new System.Windows.Forms.Label();
            this.tbPassWord = new System.Windows.Forms.TextBox();
            this.lblFromEmailAddress = new System.Windows.Forms.Label();
            this.tbFromEmailAddress = new System.Windows.Forms.TextBox();
            this.lblDisplayName = new System.Windows.Forms.Label();
            this.tbDisplayName = new System.Windows.Forms.TextBox();
            this.tlpFields.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPort)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
            this.lblTitle.Size = new System.Drawing.Size(403, 30);
            this.lblTitle.Text = "Account used to e-mail agendas";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tlpFields
            // 
            this.tlpFields.ColumnCount = 2;
            this.tlpFields.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.tlpFields.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpFields.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlpFields.Name = "tlpFields";
            this.tlpFields.Padding = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this.tlpFields.RowCount = 7;
            this.tlpFields.Size = new System.Drawing.Size(403, 186);
            this.tlpFields.TabIndex = 0;
            this.tlpFields.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpFields.Controls.Add(this.lblHost, 0, 0);
            this.tlpFields.Controls.Add(this.tbHost, 1, 0);
            this.tlpFields.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpFields.Controls.Add(this.lblPort, 0, 1);
            this.tlpFields.Controls.Add(this.nudPort, 1, 1);
            this.tlpFields.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpFields.Controls.Add(this.cbUseSSL, 1, 2);
            this.tlpFields.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpFields.Controls.Add(this.lblUserID, 0, 3);
            this.tlpFields.Controls.Add(this.tbUserID, 1, 3);
            this.tlpFields.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpFields.Controls.Add(this.lblPassWord, 0, 4);
            this.tlpFields.Controls.Add(this.tbPassWord, 1, 4);
            this.tlpFields.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpFields.Controls.Add(this.lblFromEmailAddress, 0, 5);
            this.tlpFields.Controls.Add(this.tbFromEmailAddress, 1, 5);
            this.tlpFields.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpFields.Controls.Add(this.lblDisplayName, 0, 6);
            this.tlpFields.Controls.Add(this.tbDisplayName, 1, 6);
            // 
            // lblHost
            // 
            this.lblHost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblHost.ForeColor = System.Drawing.Color.White;
            this.lblHost.Name = "lblHost";
            this.lblHost.Text = "SMTP Server:";
            this.lblHost.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbHost
            // 
            this.tbHost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbHost.Name = "tbHost";
            this.tbHost.TabIndex = 0;
            this.tbHost.TextChanged += new System.EventHandler(this.Setting_Changed);
            // 
            // lblPort
            // 
            this.lblPort.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPort.ForeColor = System.Drawing.Color.White;
            this.lblPort.Name = "lblPort";
            this.lblPort.Text = "Port:";
            this.lblPort.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // nudPort
            // 
            this.nudPort.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudPort.Name = "nudPort";
            this.nudPort.TabIndex = 1;
            this.nudPort.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.nudPort.Value = new decimal(new int[] { 25, 0, 0, 0 });
            this.nudPort.ValueChanged += new System.EventHandler(this.Setting_Changed);
            // 
            // cbUseSSL
            // 
            this.cbUseSSL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbUseSSL.Name = "cbUseSSL";
            this.cbUseSSL.TabIndex = 2;
            this.cbUseSSL.ForeColor = System.Drawing.Color.White;
            this.cbUseSSL.Text = "Use SSL";
            this.cbUseSSL.CheckedChanged += new System.EventHandler(this.Setting_Changed);
            // 
            // lblUserID
            // 
            this.lblUserID.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblUserID.ForeColor = System.Drawing.Color.White;
            this.lblUserID.Name = "lblUserID";
            this.lblUserID.Text = "User Name:";
            this.lblUserID.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbUserID
            // 
            this.tbUserID.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbUserID.Name = "tbUserID";
            this.tbUserID.TabIndex = 3;
            this.tbUserID.TextChanged += new System.EventHandler(this.Setting_Changed);
            // 
            // lblPassWord
            // 
            this.lblPassWord.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPassWord.ForeColor = System.Drawing.Color.White;
            this.lblPassWord.Name = "lblPassWord";
            this.lblPassWord.Text = "Password:";
            this.lblPassWord.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbPassWord
            // 
            this.tbPassWord.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbPassWord.Name = "tbPassWord";
            this.tbPassWord.TabIndex = 4;
            this.tbPassWord.UseSystemPasswordChar = true;
            this.tbPassWord.TextChanged += new System.EventHandler(this.Setting_Changed);
            // 
            // lblFromEmailAddress
            // 
            this.lblFromEmailAddress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblFromEmailAddress.ForeColor = System.Drawing.Color.White;
            this.lblFromEmailAddress.Name = "lblFromEmailAddress";
            this.lblFromEmailAddress.Text = "From Address:";
            this.lblFromEmailAddress.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbFromEmailAddress
            // 
            this.tbFromEmailAddress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbFromEmailAddress.Name = "tbFromEmailAddress";
            this.tbFromEmailAddress.TabIndex = 5;
            this.tbFromEmailAddress.TextChanged += new System.EventHandler(this.Setting_Changed);
            // 
            // lblDisplayName
            // 
            this.lblDisplayName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDisplayName.ForeColor = System.Drawing.Color.White;
            this.lblDisplayName.Name = "lblDisplayName";
            this.lblDisplayName.Text = "Display Name:";
            this.lblDisplayName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbDisplayName
            // 
            this.tbDisplayName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbDisplayName.Name = "tbDisplayName";
            this.tbDisplayName.TabIndex = 6;
            this.tbDisplayName.TextChanged += new System.EventHandler(this.Setting_Changed);
            // 
            // EmailAccountProperties
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(57)))), ((int)(((byte)(66)))));
            this.Controls.Add(this.tlpFields);
            this.Controls.Add(this.lblTitle);
            this.Name = "EmailAccountProperties";
            this.Size = new System.Drawing.Size(403, 525);
            this.Load += new System.EventHandler(this.EmailAccountProperties_Load);
            this.tlpFields.ResumeLayout(false);
            this.tlpFields.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPort)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
