namespace alraFen.liveChord.UI.Forms
{
    partial class AddMemberForm
    {
        private System.ComponentModel.IContainer components = null;

        private Telerik.WinControls.UI.RadTitleBar radTitleBar1;
        private System.Windows.Forms.Panel pnlFormBorder;
        private System.Windows.Forms.TableLayoutPanel tlpFields;
        private System.Windows.Forms.Panel pnlButtons;
        private alraFen.liveChord.UI.Controls.GlassButton btnOK;
        private alraFen.liveChord.UI.Controls.GlassButton btnCancel;
        private System.Windows.Forms.Label lblFirstName;
        private System.Windows.Forms.TextBox tbFirstName;
        private System.Windows.Forms.Label lblLastName;
        private System.Windows.Forms.TextBox tbLastName;
        private System.Windows.Forms.Label lblEmailAddress;
        private System.Windows.Forms.TextBox tbEmailAddress;
        private System.Windows.Forms.Label lblPhone1;
        private System.Windows.Forms.TextBox tbPhone1;
        private System.Windows.Forms.Label lblPhone2;
        private System.Windows.Forms.TextBox tbPhone2;
        private System.Windows.Forms.Label lblAddress1;
        private System.Windows.Forms.TextBox tbAddress1;
        private System.Windows.Forms.TextBox tbAddress2;
        private System.Windows.Forms.TextBox tbAddress3;
        private System.Windows.Forms.Label lblCity;
        private System.Windows.Forms.TextBox tbCity;
        private System.Windows.Forms.Label lblStateCode;
        private System.Windows.Forms.TextBox tbStateCode;
        private System.Windows.Forms.Label lblPostalCode;
        private System.Windows.Forms.TextBox tbPostalCode;
        private System.Windows.Forms.Label lblCountryCode;
        private System.Windows.Forms.TextBox tbCountryCode;
        private System.Windows.Forms.Label lblBirthDay;
        private System.Windows.Forms.DateTimePicker dtpBirthDay;
        private System.Windows.Forms.Label lblComments;
        private System.Windows.Forms.TextBox tbComments;
        private System.Windows.Forms.CheckBox cbIncludeChords;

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
            this.lblFirstName = new System.Windows.Forms.Label();
            this.tbFirstName = new System.Windows.Forms.TextBox();
            this.lblLastName = new System.Windows.Forms.Label();
            this.tbLastName = new System.Windows.Forms.TextBox();
            this.lblEmailAddress = new System.Windows.Forms.Label();
            this.tbEmailAddress = new System.Windows.Forms.TextBox();
            this.lblPhone1 = new System.Windows.Forms.Label();
            this.tbPhone1 = new System.Windows.Forms.TextBox();
            this.lblPhone2 = new System.Windows.Forms.Label();
            this.tbPhone2 = new System.Windows.Forms.TextBox();
            this.lblAddress1 = new System.Windows.Forms.Label();
            this.tbAddress1 = new System.Windows.Forms.TextBox();
            this.tbAddress2 = new System.Windows.Forms.TextBox();
            this.tbAddress3 = new System.Windows.Forms.TextBox();
            this.lblCity = new System.Windows.Forms.Label();
            this.tbCity = new System.Windows.Forms.TextBox();
            this.lblStateCode = new System.Windows.Forms.Label();
            this.tbStateCode = new System.Windows.Forms.TextBox();
            this.lblPostalCode = new System.Windows.Forms.Label();
            this.tbPostalCode = new System.Windows.Forms.TextBox();
            this.lblCountryCode = new System.Windows.Forms.Label();
            this.tbCountryCode = new System.Windows.Forms.TextBox();
            this.lblBirthDay = new System.Windows.Forms.Label();
            this.dtpBirthDay = new System.Windows.Forms.DateTimePicker();
            this.lblComments = new System.Windows.Forms.Label();
            this.tbComments = new System.Windows.Forms.TextBox();
            this.cbIncludeChords = new System.Windows.Forms.CheckBox();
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
            this.radTitleBar1.Text = "Team Member";
            // 
            // tlpFields
            // 
            this.tlpFields.ColumnCount = 2;
            this.tlpFields.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.tlpFields.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpFields.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpFields.Name = "tlpFields";
            this.tlpFields.Padding = new System.Windows.Forms.Padding(8);
            this.tlpFields.RowCount = 15;
            this.tlpFields.TabIndex = 1;
            this.tlpFields.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpFields.Controls.Add(this.lblFirstName, 0, 0);
            this.tlpFields.Controls.Add(this.tbFirstName, 1, 0);
            this.tlpFields.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpFields.Controls.Add(this.lblLastName, 0, 1);
            this.tlpFields.Controls.Add(this.tbLastName, 1, 1);
            this.tlpFields.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpFields.Controls.Add(this.lblEmailAddress, 0, 2);
            this.tlpFields.Controls.Add(this.tbEmailAddress, 1, 2);
            this.tlpFields.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpFields.Controls.Add(this.lblPhone1, 0, 3);
            this.tlpFields.Controls.Add(this.tbPhone1, 1, 3);
            this.tlpFields.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpFields.Controls.Add(this.lblPhone2, 0, 4);
            this.tlpFields.Controls.Add(this.tbPhone2, 1, 4);
            this.tlpFields.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpFields.Controls.Add(this.lblAddress1, 0, 5);
            this.tlpFields.Controls.Add(this.tbAddress1, 1, 5);
            this.tlpFields.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpFields.Controls.Add(this.tbAddress2, 1, 6);
            this.tlpFields.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpFields.Controls.Add(this.tbAddress3, 1, 7);
            this.tlpFields.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpFields.Controls.Add(this.lblCity, 0, 8);
            this.tlpFields.Controls.Add(this.tbCity, 1, 8);
            this.tlpFields.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpFields.Controls.Add(this.lblStateCode, 0, 9);
            this.tlpFields.Controls.Add(this.tbStateCode, 1, 9);
            this.tlpFields.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpFields.Controls.Add(this.lblPostalCode, 0, 10);
            this.tlpFields.Controls.Add(this.tbPostalCode, 1, 10);
            this.tlpFields.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpFields.Controls.Add(this.lblCountryCode, 0, 11);
            this.tlpFields.Controls.Add(this.tbCountryCode, 1, 11);
            this.tlpFields.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpFields.Controls.Add(this.lblBirthDay, 0, 12);
            this.tlpFields.Controls.Add(this.dtpBirthDay, 1, 12);
            this.tlpFields.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tlpFields.Controls.Add(this.lblComments, 0, 13);
            this.tlpFields.Controls.Add(this.tbComments, 1, 13);
            this.tlpFields.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpFields.Controls.Add(this.cbIncludeChords, 1, 14);
            // 
            // lblFirstName
            // 
            this.lblFirstName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblFirstName.ForeColor = System.Drawing.Color.White;
            this.lblFirstName.Name = "lblFirstName";
            this.lblFirstName.Text = "First Name:";
            this.lblFirstName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbFirstName
            // 
            this.tbFirstName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbFirstName.Name = "tbFirstName";
            this.tbFirstName.TabIndex = 0;
            // 
            // lblLastName
            // 
            this.lblLastName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLastName.ForeColor = System.Drawing.Color.White;
            this.lblLastName.Name = "lblLastName";
            this.lblLastName.Text = "Last Name:";
            this.lblLastName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbLastName
            // 
            this.tbLastName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbLastName.Name = "tbLastName";
            this.tbLastName.TabIndex = 1;
            // 
            // lblEmailAddress
            // 
            this.lblEmailAddress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblEmailAddress.ForeColor = System.Drawing.Color.White;
            this.lblEmailAddress.Name = "lblEmailAddress";
            this.lblEmailAddress.Text = "E-mail Address:";
            this.lblEmailAddress.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbEmailAddress
            // 
            this.tbEmailAddress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbEmailAddress.Name = "tbEmailAddress";
            this.tbEmailAddress.TabIndex = 2;
            // 
            // lblPhone1
            // 
            this.lblPhone1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPhone1.ForeColor = System.Drawing.Color.White;
            this.lblPhone1.Name = "lblPhone1";
            this.lblPhone1.Text = "Phone 1:";
            this.lblPhone1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbPhone1
            // 
            this.tbPhone1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbPhone1.Name = "tbPhone1";
            this.tbPhone1.TabIndex = 3;
            // 
            // lblPhone2
            // 
            this.lblPhone2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPhone2.ForeColor = System.Drawing.Color.White;
            this.lblPhone2.Name = "lblPhone2";
            this.lblPhone2.Text = "Phone 2:";
            this.lblPhone2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbPhone2
            // 
            this.tbPhone2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbPhone2.Name = "tbPhone2";
            this.tbPhone2.TabIndex = 4;
            // 
            // lblAddress1
            // 
            this.lblAddress1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAddress1.ForeColor = System.Drawing.Color.White;
            this.lblAddress1.Name = "lblAddress1";
            this.lblAddress1.Text = "Address:";
            this.lblAddress1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbAddress1
            // 
            this.tbAddress1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbAddress1.Name = "tbAddress1";
            this.tbAddress1.TabIndex = 5;
            // 
            // tbAddress2
            // 
            this.tbAddress2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbAddress2.Name = "tbAddress2";
            this.tbAddress2.TabIndex = 6;
            // 
            // tbAddress3
            // 
            this.tbAddress3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbAddress3.Name = "tbAddress3";
            this.tbAddress3.TabIndex = 7;
            // 
            // lblCity
            // 
            this.lblCity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCity.ForeColor = System.Drawing.Color.White;
            this.lblCity.Name = "lblCity";
            this.lblCity.Text = "City:";
            this.lblCity.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbCity
            // 
            this.tbCity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbCity.Name = "tbCity";
            this.tbCity.TabIndex = 8;
            // 
            // lblStateCode
            // 
            this.lblStateCode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblStateCode.ForeColor = System.Drawing.Color.White;
            this.lblStateCode.Name = "lblStateCode";
            this.lblStateCode.Text = "State:";
            this.lblStateCode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbStateCode
            // 
            this.tbStateCode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbStateCode.Name = "tbStateCode";
            this.tbStateCode.TabIndex = 9;
            // 
            // lblPostalCode
            // 
            this.lblPostalCode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPostalCode.ForeColor = System.Drawing.Color.White;
            this.lblPostalCode.Name = "lblPostalCode";
            this.lblPostalCode.Text = "Postal Code:";
            this.lblPostalCode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbPostalCode
            // 
            this.tbPostalCode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbPostalCode.Name = "tbPostalCode";
            this.tbPostalCode.TabIndex = 10;
            // 
            // lblCountryCode
            // 
            this.lblCountryCode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCountryCode.ForeColor = System.Drawing.Color.White;
            this.lblCountryCode.Name = "lblCountryCode";
            this.lblCountryCode.Text = "Country:";
            this.lblCountryCode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbCountryCode
            // 
            this.tbCountryCode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbCountryCode.Name = "tbCountryCode";
            this.tbCountryCode.TabIndex = 11;
            // 
            // lblBirthDay
            // 
            this.lblBirthDay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblBirthDay.ForeColor = System.Drawing.Color.White;
            this.lblBirthDay.Name = "lblBirthDay";
            this.lblBirthDay.Text = "Birthday:";
            this.lblBirthDay.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dtpBirthDay
            // 
            this.dtpBirthDay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtpBirthDay.Name = "dtpBirthDay";
            this.dtpBirthDay.TabIndex = 12;
            this.dtpBirthDay.Checked = false;
            this.dtpBirthDay.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpBirthDay.ShowCheckBox = true;
            // 
            // lblComments
            // 
            this.lblComments.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblComments.ForeColor = System.Drawing.Color.White;
            this.lblComments.Name = "lblComments";
            this.lblComments.Text = "Comments:";
            this.lblComments.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // tbComments
            // 
            this.tbComments.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbComments.Name = "tbComments";
            this.tbComments.TabIndex = 13;
            this.tbComments.Multiline = true;
            this.tbComments.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            // 
            // cbIncludeChords
            // 
            this.cbIncludeChords.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbIncludeChords.Name = "cbIncludeChords";
            this.cbIncludeChords.TabIndex = 14;
            this.cbIncludeChords.ForeColor = System.Drawing.Color.White;
            this.cbIncludeChords.Text = "Include chord charts in agenda e-mails";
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
            // AddMemberForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DimGray;
            this.ClientSize = new System.Drawing.Size(400, 508);
            this.Controls.Add(this.pnlFormBorder);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "AddMemberForm";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Team Member";
            this.pnlFormBorder.ResumeLayout(false);
            this.tlpFields.ResumeLayout(false);
            this.tlpFields.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
