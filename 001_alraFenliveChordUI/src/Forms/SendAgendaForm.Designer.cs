namespace alraFen.liveChord.UI.Forms
{
    partial class SendAgendaForm
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlFormBorder = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.radTitleBar1 = new Telerik.WinControls.UI.RadTitleBar();
            this.label2 = new System.Windows.Forms.Label();
            this.lvAddressBook = new Telerik.WinControls.UI.RadListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lvRecipients = new Telerik.WinControls.UI.RadListBox();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.btnAddRecipient = new alraFen.liveChord.UI.Controls.GlassButton();
            this.btnAddAllRecipients = new alraFen.liveChord.UI.Controls.GlassButton();
            this.btnRemoveRecipient = new alraFen.liveChord.UI.Controls.GlassButton();
            this.btnRemoveAllRecipients = new alraFen.liveChord.UI.Controls.GlassButton();
            this.btnAddressBook = new alraFen.liveChord.UI.Controls.GlassButton();
            this.lblSubject = new System.Windows.Forms.Label();
            this.tbSubject = new System.Windows.Forms.TextBox();
            this.rtbMessage = new System.Windows.Forms.RichTextBox();
            this.lblProgress = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.btnSend = new alraFen.liveChord.UI.Controls.GlassButton();
            this.btnCancel = new alraFen.liveChord.UI.Controls.GlassButton();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.pnlFormBorder.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFormBorder
            // 
            this.pnlFormBorder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(57)))), ((int)(((byte)(66)))));
            this.pnlFormBorder.Controls.Add(this.panel1);
            this.pnlFormBorder.Controls.Add(this.panel2);
            this.pnlFormBorder.Controls.Add(this.radTitleBar1);
            this.pnlFormBorder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFormBorder.Location = new System.Drawing.Point(1, 1);
            this.pnlFormBorder.Name = "pnlFormBorder";
            this.pnlFormBorder.Size = new System.Drawing.Size(698, 578);
            this.pnlFormBorder.TabIndex = 0;
            // 
            // radTitleBar1
            // 
            this.radTitleBar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.radTitleBar1.Location = new System.Drawing.Point(0, 0);
            this.radTitleBar1.Name = "radTitleBar1";
            this.radTitleBar1.Size = new System.Drawing.Size(698, 26);
            this.radTitleBar1.TabIndex = 0;
            this.radTitleBar1.Text = "Send Message";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.lvAddressBook);
            this.panel1.Controls.Add(this.btnAddRecipient);
            this.panel1.Controls.Add(this.btnAddAllRecipients);
            this.panel1.Controls.Add(this.btnRemoveRecipient);
            this.panel1.Controls.Add(this.btnRemoveAllRecipients);
            this.panel1.Controls.Add(this.btnAddressBook);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.lvRecipients);
            this.panel1.Controls.Add(this.lblSubject);
            this.panel1.Controls.Add(this.tbSubject);
            this.panel1.Controls.Add(this.rtbMessage);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 26);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(698, 504);
            this.panel1.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(12, 10);
            this.label2.Name = "label2";
            this.label2.TabIndex = 0;
            this.label2.Text = "Address Book:";
            // 
            // lvAddressBook
            // 
            this.lvAddressBook.BackColor = System.Drawing.Color.White;
            this.lvAddressBook.ImageList = this.imageList1;
            this.lvAddressBook.Location = new System.Drawing.Point(12, 30);
            this.lvAddressBook.Name = "lvAddressBook";
            this.lvAddressBook.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lvAddressBook.Size = new System.Drawing.Size(280, 200);
            this.lvAddressBook.TabIndex = 1;
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.Images.Add("group", new System.Drawing.Bitmap(16, 16));
            this.imageList1.Images.Add("member", new System.Drawing.Bitmap(16, 16));
            // 
            // btnAddRecipient
            // 
            this.btnAddRecipient.ForeColor = System.Drawing.Color.Black;
            this.btnAddRecipient.Location = new System.Drawing.Point(300, 40);
            this.btnAddRecipient.Name = "btnAddRecipient";
            this.btnAddRecipient.Size = new System.Drawing.Size(100, 25);
            this.btnAddRecipient.TabIndex = 2;
            this.btnAddRecipient.Text = "Add >";
            this.btnAddRecipient.Click += new System.EventHandler(this.btnAddRecipient_Click);
            // 
            // btnAddAllRecipients
            // 
            this.btnAddAllRecipients.ForeColor = System.Drawing.Color.Black;
            this.btnAddAllRecipients.Location = new System.Drawing.Point(300, 72);
            this.btnAddAllRecipients.Name = "btnAddAllRecipients";
            this.btnAddAllRecipients.Size = new System.Drawing.Size(100, 25);
            this.btnAddAllRecipients.TabIndex = 3;
            this.btnAddAllRecipients.Text = "Add All >>";
            this.btnAddAllRecipients.Click += new System.EventHandler(this.btnAddAllRecipients_Click);
            // 
            // btnRemoveRecipient
            // 
            this.btnRemoveRecipient.ForeColor = System.Drawing.Color.Black;
            this.btnRemoveRecipient.Location = new System.Drawing.Point(300, 104);
            this.btnRemoveRecipient.Name = "btnRemoveRecipient";
            this.btnRemoveRecipient.Size = new System.Drawing.Size(100, 25);
            this.btnRemoveRecipient.TabIndex = 4;
            this.btnRemoveRecipient.Text = "< Remove";
            this.btnRemoveRecipient.Click += new System.EventHandler(this.btnRemoveRecipient_Click);
            // 
            // btnRemoveAllRecipients
            // 
            this.btnRemoveAllRecipients.ForeColor = System.Drawing.Color.Black;
            this.btnRemoveAllRecipients.Location = new System.Drawing.Point(300, 136);
            this.btnRemoveAllRecipients.Name = "btnRemoveAllRecipients";
            this.btnRemoveAllRecipients.Size = new System.Drawing.Size(100, 25);
            this.btnRemoveAllRecipients.TabIndex = 5;
            this.btnRemoveAllRecipients.Text = "<< Remove All";
            this.btnRemoveAllRecipients.Click += new System.EventHandler(this.btnRemoveAllRecipients_Click);
            // 
            // btnAddressBook
            // 
            this.btnAddressBook.ForeColor = System.Drawing.Color.Black;
            this.btnAddressBook.Location = new System.Drawing.Point(300, 196);
            this.btnAddressBook.Name = "btnAddressBook";
            this.btnAddressBook.Size = new System.Drawing.Size(100, 25);
            this.btnAddressBook.TabIndex = 6;
            this.btnAddressBook.Text = "Address Book...";
            this.btnAddressBook.Click += new System.EventHandler(this.btnAddressBook_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(408, 10);
            this.label1.Name = "label1";
            this.label1.TabIndex = 7;
            this.label1.Text = "Recipients:";
            // 
            // lvRecipients
            // 
            this.lvRecipients.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvRecipients.BackColor = System.Drawing.Color.White;
            this.lvRecipients.ImageList = this.imageList1;
            this.lvRecipients.Location = new System.Drawing.Point(408, 30);
            this.lvRecipients.Name = "lvRecipients";
            this.lvRecipients.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lvRecipients.Size = new System.Drawing.Size(278, 200);
            this.lvRecipients.TabIndex = 8;
            // 
            // lblSubject
            // 
            this.lblSubject.AutoSize = true;
            this.lblSubject.ForeColor = System.Drawing.Color.White;
            this.lblSubject.Location = new System.Drawing.Point(12, 245);
            this.lblSubject.Name = "lblSubject";
            this.lblSubject.TabIndex = 9;
            this.lblSubject.Text = "Subject:";
            // 
            // tbSubject
            // 
            this.tbSubject.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbSubject.Location = new System.Drawing.Point(76, 242);
            this.tbSubject.Name = "tbSubject";
            this.tbSubject.Size = new System.Drawing.Size(610, 20);
            this.tbSubject.TabIndex = 10;
            // 
            // rtbMessage
            // 
            this.rtbMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rtbMessage.Location = new System.Drawing.Point(12, 274);
            this.rtbMessage.Name = "rtbMessage";
            this.rtbMessage.Size = new System.Drawing.Size(674, 222);
            this.rtbMessage.TabIndex = 11;
            this.rtbMessage.Text = "";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblProgress);
            this.panel2.Controls.Add(this.progressBar);
            this.panel2.Controls.Add(this.btnSend);
            this.panel2.Controls.Add(this.btnCancel);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 530);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(698, 48);
            this.panel2.TabIndex = 2;
            // 
            // lblProgress
            // 
            this.lblProgress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblProgress.AutoEllipsis = true;
            this.lblProgress.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblProgress.ForeColor = System.Drawing.Color.Silver;
            this.lblProgress.Location = new System.Drawing.Point(12, 4);
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.Size = new System.Drawing.Size(500, 18);
            this.lblProgress.TabIndex = 0;
            this.lblProgress.Visible = false;
            this.lblProgress.Click += new System.EventHandler(this.lblProgress_Click);
            // 
            // progressBar
            // 
            this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar.Location = new System.Drawing.Point(12, 24);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(500, 16);
            this.progressBar.TabIndex = 1;
            this.progressBar.Visible = false;
            // 
            // btnSend
            // 
            this.btnSend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSend.ForeColor = System.Drawing.Color.Black;
            this.btnSend.Location = new System.Drawing.Point(530, 12);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(75, 25);
            this.btnSend.TabIndex = 2;
            this.btnSend.Text = "Send";
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.ForeColor = System.Drawing.Color.Black;
            this.btnCancel.Location = new System.Drawing.Point(611, 12);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Close";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.WorkerReportsProgress = true;
            this.backgroundWorker.WorkerSupportsCancellation = true;
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_DoWork);
            this.backgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker_ProgressChanged);
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
            // 
            // SendAgendaForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DimGray;
            this.ClientSize = new System.Drawing.Size(700, 580);
            this.Controls.Add(this.pnlFormBorder);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SendAgendaForm";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Send Message";
            this.Load += new System.EventHandler(this.SendAgendaForm_Load);
            this.pnlFormBorder.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
