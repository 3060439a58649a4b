/*
 * Builds a plain-text agenda email from a song set and sends a separate copy to each unique
 * recipient address on a background worker. Song PDFs are attached only for contacts whose
 * IncludeChords is set. Construction loads the SMTP settings, offers to open the options form when
 * they are incomplete, fills the address book list and writes a default subject and body. The user
 * copies contacts or groups into the recipients list, and Send sizes the progress bar and hands a
 * MailMessage to the worker. DoWork flattens groups into one table keyed by address, exports the
 * PDFs, sends and stores a summary in the progress label's Tag; the progress and completion
 * handlers then update the UI.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Net.Mime;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using alraFen.liveChord.Classes;
using alraFen.liveChord.liveLib.Classes;
using alraFen.liveChord.liveLib.Classes.IO;
using alraFen.liveChord.UI.Controls;
using ListControl = System.Windows.Forms.Control;

namespace alraFen.liveChord.UI.Forms
{
    public partial class SendAgendaForm : Form
    {
        #region Designer Declarations
        private IContainer components;
        private RadTitleBar radTitleBar1;
        private GlassButton btnSend;
        private GlassButton btnCancel;
        private GlassButton btnAddRecipient;
        private TextBox tbSubject;
        private Label lblSubject;
        private RichTextBox rtbMessage;
        private Label label1;
        private GlassButton btnRemoveRecipient;
        private GlassButton btnAddAllRecipients;
        private GlassButton btnRemoveAllRecipients;
        /// <summary>
        /// Each item's Tag holds the IContact it shows, either a Contact or a ContactGroup, and the
        /// send code reads recipients back from these tags.
        /// </summary>
        private RadListBox lvRecipients;
        private GlassButton btnAddressBook;
        private ImageList imageList1;
        private Label label2;
        /// <summary>
        /// Filled from the data store by BindMemberList, and its items are the source for both add
        /// buttons.
        /// </summary>
        private RadListBox lvAddressBook;
        private Panel panel1;
        private Panel pnlFormBorder;
        private Panel panel2;
        /// <summary>
        /// Text shows the current step while sending; Tag holds the final summary string that a
        /// click on the label displays.
        /// </summary>
        private Label lblProgress;
        private System.Windows.Forms.ProgressBar progressBar;
        private BackgroundWorker backgroundWorker;
        #endregion

        #region Member Declarations
        /// <summary>
        /// Set once in the constructor and may be null. It supplies the default subject and body
        /// and the songs exported as attachments.
        /// </summary>
        private SongSet songSet;
        /// <summary>
        /// Stays null when the settings fail ValidateSmtpConfig, and the Load handler then closes
        /// the form.
        /// </summary>
        private SmtpConfig smtpConfig;
        #endregion

        /// <summary>
        /// Disposes the designer container only when called with disposing true, and then runs the
        /// base form's cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Applied by the constructor to the recipients list, subject box and message box.
        /// </summary>
        private Font editorFont = new Font("Verdana", 9.75F, FontStyle.Regular);
        /// <summary>
        /// InitializeComponent must run first so the controls exist for the font assignments, and
        /// songSet is stored before InitForm because InitForm reads it for the default text.
        /// </summary>
        public SendAgendaForm(SongSet songSet)
        {
            this.InitializeComponent();
            this.lvRecipients.Font = this.editorFont;
            this.tbSubject.Font = this.editorFont;
            this.rtbMessage.Font = this.editorFont;
            this.songSet = songSet;
            this.InitForm();
        }

        ~SendAgendaForm()
        {

        }

        #region InitForm

        /// <summary>
        /// Reads the SMTP settings and, if they are incomplete, asks the user to fix them. The
        /// settings are re-read only when the options form returns OK. If they are still
        /// incomplete, smtpConfig is cleared and neither the address book nor the default text is
        /// filled. The title bar styling runs in every case.
        /// </summary>
        private void InitForm()
        {
            string message = "";

            #region Get SMTP Config

            // Only the first result is used; the as-cast gives null if it is not an SmtpConfig,
            // and a null then fails validation.
            var result = Common.songData.GetSMTPConfig();

            if (result != null && result.Status == DBCommandStatus.Success && result.HasResults)
            {
                this.smtpConfig = result.Results[0] as SmtpConfig;
            }

            #endregion

            if (!ValidateSmtpConfig())
            {
                var dlgResult = MessageBox.Show("Your email account configuration is incomplete." + Environment.NewLine + "Would you like to set one up now?", "Email Account Configuration:", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (dlgResult == DialogResult.Yes)
                {
                    dlgResult = GlobalUtils.ShowOptionsForm("Properties", "eMail Account", null);

                    if (dlgResult == DialogResult.OK)
                    {
                        result = Common.songData.GetSMTPConfig();

                        if (result != null && result.Status == DBCommandStatus.Success && result.HasResults)
                        {
                            this.smtpConfig = result.Results[0] as SmtpConfig;
                        }
                    }
                }
            }

            // A second check catches both a declined prompt and an options form that was saved but
            // is still missing a field.
            if (!ValidateSmtpConfig())
            {
                this.smtpConfig = null;
            }
            else
            {
                this.BindMemberList();

                // The default subject and body are written only when the set has at least one
                // song, so an empty set leaves both boxes blank.
                if (this.songSet != null && this.songSet.Songs != null && this.songSet.Songs.Count > 0)
                {
                    this.tbSubject.Text = "liveChord Agenda: " + this.songSet.Title;

                    // The body is a header (title, long date, theme), then "Agenda Elements:" and
                    // one numbered line per song. For example, a song titled T with notes N in
                    // first place gives "     1) T - N" followed by a blank line.
                    message = "liveChord Agenda: " + this.songSet.Title + Environment.NewLine;
                    message += "Date: " + this.songSet.SongSetDate.ToLongDateString() + Environment.NewLine;
                    message += "Theme: " + this.songSet.Theme + Environment.NewLine + Environment.NewLine;
                    message += "Agenda Elements: " + Environment.NewLine + Environment.NewLine;

                    int indx = 1;

                    foreach (Song song in this.songSet.Songs)
                    {
                        message += "     " + indx + ") " + song.Title;

                        if (!string.IsNullOrEmpty(song.SongNotes))
                        {
                            message += " - " + song.SongNotes;
                        }

                        message += Environment.NewLine + Environment.NewLine;

                        indx++;
                    }

                    // Comments go at the end under their own heading and are left out entirely
                    // when empty.
                    if (!string.IsNullOrEmpty(this.songSet.Comments))
                    {
                        message += "Comments: " + Environment.NewLine + Environment.NewLine + this.songSet.Comments;
                    }

                    this.rtbMessage.Text = message;
                }
            }

            // Runs whether or not the settings were valid, so the form looks the same before Load
            // decides to close it.
            this.radTitleBar1.Caption = "Send Message";
            this.radTitleBar1.ForeColor = Color.Silver;
            this.radTitleBar1.TitleBarElement.ForeColor = Color.Silver;
            this.radTitleBar1.TitleBarElement.CloseButton.ForeColor = Color.Silver;
        }
        #endregion

        #region BindMemberList

        /// <summary>
        /// Clears and rebuilds the address book from all stored contacts. It runs at start-up and
        /// again after the address book dialog closes. The recipients list is left as it is, so its
        /// items keep the contact objects they were given earlier.
        /// </summary>
        private void BindMemberList()
        {
            this.lvAddressBook.Items.Clear();

            List<IContact> contacts = Common.songData.GetAllContactsList();

            if (contacts != null)
            {
                foreach (IContact contact in contacts)
                {
                    this.AddRecipientToList(this.lvAddressBook, contact);
                }
            }
        }
        #endregion

        #region ValidateSmtpConfig

        /// <summary>
        /// Valid means the settings exist and have both a from address and a host; user ID,
        /// password, port and SSL are not checked.
        /// </summary>
        private bool ValidateSmtpConfig()
        {
            bool validated = false;

            if (this.smtpConfig != null && !string.IsNullOrEmpty(this.smtpConfig.FromEmailAddress) && !string.IsNullOrEmpty(this.smtpConfig.Host))
            {
                validated = true;
            }

            return validated;
        }

        #endregion

        #region SendAgenda

        /// <summary>
        /// Asks for confirmation when the subject or body is empty, and a No on either stops the
        /// send. Otherwise it sizes and shows the progress bar, switches the button caption to
        /// Cancel and starts the worker with a new MailMessage. The catch covers only this setup.
        /// Starting while the worker is still busy makes RunWorkerAsync throw
        /// InvalidOperationException, which lands here.
        /// </summary>
        private void SendAgenda()
        {
            bool send = true;

            if (string.IsNullOrEmpty(this.tbSubject.Text))
            {
                DialogResult result = MessageBox.Show("Your message contains no subject.  Send anyway?", Application.ProductName, MessageBoxButtons.YesNo);

                if (result == DialogResult.No)
                {
                    send = false;
                }
            }

            // The body question is asked only if the subject question did not already stop the
            // send.
            if ((send) && string.IsNullOrEmpty(this.rtbMessage.Text))
            {
                DialogResult result = MessageBox.Show("Your message contains no text.  Send anyway?", Application.ProductName, MessageBoxButtons.YesNo);

                if (result == DialogResult.No)
                {
                    send = false;
                }
            }

            if (send)
            {
                try
                {
                    // One progress step per ReportProgress call: three fixed status steps, one per
                    // song and one per individual contact, with group members counted one by one.
                    // For example, 3 songs, one contact and a group of 4 gives 3 + 3 + 5 = 11.
                    int progressMax = 3;

                    progressMax += this.songSet != null && this.songSet.Songs != null ? this.songSet.Songs.Count : 0;

                    if (this.lvRecipients.Items.Count > 0)
                    {
                        foreach (RadListBoxItem item in this.lvRecipients.Items)
                        {
                            IContact contact = item.Tag as IContact;

                            if (contact != null)
                            {
                                if (contact is Contact)
                                {
                                    progressMax++;
                                }
                                else if (contact is ContactGroup)
                                {
                                    ContactGroup group = (ContactGroup)contact;

                                    if (group.Contacts != null && group.Contacts.Count > 0)
                                    {
                                        foreach (IContact tmp in group.Contacts)
                                        {
                                            // A group member that is not a Contact makes this cast
                                            // throw, which the outer catch reports before the
                                            // worker starts.
                                            Contact member = (Contact)tmp;

                                            progressMax++;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    this.btnCancel.Text = "Cancel";
                    this.lblProgress.Visible = true;
                    this.progressBar.Visible = true;
                    this.progressBar.Maximum = progressMax;
                    this.progressBar.Step = 1;

                    // Built on the UI thread with only subject and body. DoWork fills in From, To
                    // and the attachments and disposes it when done.
                    MailMessage mailMessage = new MailMessage();

                    mailMessage.IsBodyHtml = false;
                    mailMessage.Subject = this.tbSubject.Text;
                    mailMessage.Body = this.rtbMessage.Text;

                    // Returns at once; the rest of the send happens in backgroundWorker_DoWork.
                    this.backgroundWorker.RunWorkerAsync(mailMessage);
                }
                catch (Exception ex)
                {
                    Logger.WriteToLog(ex.Message);
                    MessageBox.Show("An error occurred sending your message.", Application.ProductName, MessageBoxButtons.OK);
                }
            }
        }
        #endregion

        #region ConnectToSmtpServer

        /// <summary>
        /// Only creates and configures an SmtpClient; nothing contacts the server until Send. A
        /// port of -1 keeps the client's default port. SSL comes from smtpConfig. Credentials are
        /// taken from smtpConfig and are set only when both user ID and password are non-empty;
        /// otherwise the client keeps its default credential settings. It returns null only for an
        /// empty host.
        /// </summary>
        private SmtpClient ConnectToSmtpServer(string strHost, int nPort, string strUserID, string strPassword)
        {
            SmtpClient smtpClient = null;

            if (string.IsNullOrEmpty(strHost))
            {
                return null;
            }

            smtpClient = new SmtpClient(strHost);
            smtpClient.EnableSsl = this.smtpConfig.UseSSL;

            if (nPort != -1)
            {
                smtpClient.Port = nPort;
            }

            if (this.smtpConfig != null && !string.IsNullOrEmpty(this.smtpConfig.PassWord) && !string.IsNullOrEmpty(this.smtpConfig.UserID))
            {
                NetworkCredential credentials = new NetworkCredential(this.smtpConfig.UserID, this.smtpConfig.PassWord);
                smtpClient.UseDefaultCredentials = false;
                smtpClient.Credentials = credentials;
            }

            return smtpClient;
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// The same button serves as Cancel while sending and as Close otherwise. During a send it
        /// only asks the worker to stop, and the worker checks this before each recipient.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (this.backgroundWorker.IsBusy)
            {
                this.backgroundWorker.CancelAsync();
            }
            else
            {
                this.DialogResult = DialogResult.Cancel;
            }
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            this.SendAgenda();
        }

        private void btnAddRecipient_Click(object sender, EventArgs e)
        {
            this.AddSelectedRecipients();
        }
        #endregion

        #region AddSelectedRecipients

        /// <summary>
        /// Copies each selected address book entry into the recipients list. Entries that
        /// RecipientsContains already reports are skipped, so pressing Add twice does not duplicate
        /// them.
        /// </summary>
        private void AddSelectedRecipients()
        {
            if (this.lvAddressBook.SelectedItems != null && this.lvAddressBook.SelectedItems.Count > 0)
            {
                for (int i = 0; i < this.lvAddressBook.SelectedItems.Count; i++)
                {
                    IContact contact = (IContact)this.lvAddressBook.SelectedItems[i].Tag;

                    if (!this.RecipientsContains(contact))
                    {
                        this.AddRecipientToList(this.lvRecipients, contact);
                    }
                }
            }
        }
        #endregion

        #region AddAllRecipients

        /// <summary>
        /// Same as AddSelectedRecipients but for every address book entry.
        /// </summary>
        private void AddAllRecipients()
        {
            if (this.lvAddressBook.Items != null && this.lvAddressBook.Items.Count > 0)
            {
                for (int i = 0; i < this.lvAddressBook.Items.Count; i++)
                {
                    IContact contact = (IContact)this.lvAddressBook.Items[i].Tag;

                    if (!this.RecipientsContains(contact))
                    {
                        this.AddRecipientToList(this.lvRecipients, contact);
                    }
                }
            }
        }
        #endregion

        #region AddRecipientToList

        /// <summary>
        /// The item shows DisplayName and keeps the contact in Tag. Image index 0 marks a group and
        /// 1 a single contact, which follows the image list's order. The parameter must really be a
        /// RadListBox, because the final cast throws otherwise.
        /// </summary>
        private void AddRecipientToList(ListControl listBox, IContact mr)
        {
            RadListBoxItem listItem = new RadListBoxItem(mr.DisplayName);
            listItem.Tag = mr;

            if (mr is ContactGroup)
            {
                listItem.ImageIndex = 0;
            }
            else
            {
                listItem.ImageIndex = 1;
            }

            listItem.ImageAlignment = ContentAlignment.MiddleLeft;
            listItem.TextImageRelation = TextImageRelation.ImageBeforeText;
            listItem.StringAlignment = StringAlignment.Far;

            ((RadListBox)listBox).Items.Add(listItem);
        }
        #endregion

        #region RemoveAllRecipientsFromList

        /// <summary>
        /// Clears the list only after the user confirms with Yes.
        /// </summary>
        private void RemoveAllRecipientsFromList(ListControl listBox)
        {
            if (MessageBox.Show("All recipients will be removed from the list.  Continue?", "Remove All?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                ((RadListBox)listBox).Items.Clear();
            }
        }
        #endregion

        #region RemoveSelectedItemsFromList

        /// <summary>
        /// Selected items are copied into a separate list first, so the removal loop does not run
        /// over a selection that shrinks as items are removed.
        /// </summary>
        private void RemoveSelectedItemsFromList(ListControl lvRecipients)
        {
            RadListBox recipients = (RadListBox)lvRecipients;

            if (recipients.SelectedItems != null && recipients.SelectedItems.Count > 0)
            {
                List<RadListBoxItem> itemsToRemove = new List<RadListBoxItem>();

                for (int i = 0; i < recipients.SelectedItems.Count; i++)
                {
                    itemsToRemove.Add(recipients.SelectedItems[i]);
                }

                for (int i = 0; i < itemsToRemove.Count; i++)
                {
                    recipients.Items.Remove(itemsToRemove[i]);
                }
            }
        }
        #endregion

        #region GetRecipientIndex

        /// <summary>
        /// Uses the same match rules as RecipientsContains but returns the position of the first
        /// match, or -1 when the list is empty or nothing matches.
        /// </summary>
        private int GetRecipientIndex(IContact mr, ListControl listBox)
        {
            int index = -1;
            RadListBox recipients = (RadListBox)listBox;

            if (recipients.Items != null && recipients.Items.Count > 0)
            {
                for (int i = 0; i < recipients.Items.Count; i++)
                {
                    IContact test = (IContact)recipients.Items[i].Tag;

                    if (mr is Contact && test is Contact)
                    {
                        // Two contacts match only if both display name and address are equal;
                        // groups match by ID; a contact never matches a group.
                        if (mr.DisplayName == test.DisplayName && ((Contact)mr).EmailAddress == ((Contact)test).EmailAddress)
                        {
                            index = i;
                            break;
                        }
                    }
                    else if (mr is ContactGroup && test is ContactGroup)
                    {
                        if (mr.ID == test.ID)
                        {
                            index = i;
                            break;
                        }
                    }
                }
            }

            return index;
        }
        #endregion

        #region RecipientsContains

        /// <summary>
        /// Contacts count as duplicates only when both name and address are equal, so the same
        /// address under two names is added twice. The send step still collapses those into one
        /// message because it keys recipients by address.
        /// </summary>
        private bool RecipientsContains(IContact newMR)
        {
            bool contains = false;

            if (this.lvRecipients.Items != null && this.lvRecipients.Items.Count > 0)
            {
                for (int i = 0; i < this.lvRecipients.Items.Count; i++)
                {
                    IContact mr = (IContact)this.lvRecipients.Items[i].Tag;

                    if (mr is Contact && newMR is Contact)
                    {
                        if (mr.DisplayName == newMR.DisplayName && ((Contact)mr).EmailAddress == ((Contact)newMR).EmailAddress)
                        {
                            contains = true;
                            break;
                        }
                    }
                    else if (mr is ContactGroup && newMR is ContactGroup)
                    {
                        if (mr.ID == newMR.ID)
                        {
                            contains = true;
                            break;
                        }
                    }
                }
            }

            return contains;
        }
        #endregion

        private void btnAddAllRecipients_Click(object sender, EventArgs e)
        {
            this.AddAllRecipients();
        }

        private void btnRemoveAllRecipients_Click(object sender, EventArgs e)
        {
            this.RemoveAllRecipientsFromList(this.lvRecipients);
        }

        private void btnRemoveRecipient_Click(object sender, EventArgs e)
        {
            this.RemoveSelectedItemsFromList(this.lvRecipients);
        }

        /// <summary>
        /// When InitForm left no settings, the user is told, and setting DialogResult closes the
        /// form when it is shown modally.
        /// </summary>
        private void SendAgendaForm_Load(object sender, EventArgs e)
        {
            if (this.smtpConfig == null)
            {
                MessageBox.Show("No email account has been configured." + Environment.NewLine + "You will not be able to send this agenda now.", "Email Account Configuration", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// The dialog may add, edit or remove contacts, so the address book is rebuilt once the
        /// dialog closes.
        /// </summary>
        private void btnAddressBook_Click(object sender, EventArgs e)
        {
            AddressBookForm form = new AddressBookForm();
            form.ShowDialog();
            this.BindMemberList();
        }

        #region Background Worker Methods
        /// <summary>
        /// Runs on the worker thread. It turns the recipients list into unique addresses, exports
        /// one PDF per song, sends one message per address and reports progress one step at a time.
        /// At the end it stores a summary in lblProgress.Tag. Any exception outside the per-item
        /// catches ends the whole send with an error box, and the message is disposed in every
        /// case.
        /// </summary>
        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            ArrayList recipientsSent = new ArrayList();
            ArrayList recipientsFailed = new ArrayList();
            Hashtable attachments = new Hashtable();
            MailMessage message = e.Argument as MailMessage;

            try
            {
                this.backgroundWorker.ReportProgress(1, "Sending agendas...");

                MailAddress fromAddress = new MailAddress(this.smtpConfig.FromEmailAddress, this.smtpConfig.DisplayName);
                message.From = fromAddress;

                MailAddressCollection to = new MailAddressCollection();

                if (this.lvRecipients.Items.Count > 0)
                {
                    // Maps email address to Contact. Hashtable.Add throws on a duplicate or null
                    // key; that is logged and the first entry wins. For example, a contact listed
                    // alone and also inside a group gets one message, and the first entry's
                    // IncludeChords decides its attachments.
                    Hashtable ht = new Hashtable();

                    foreach (RadListBoxItem item in this.lvRecipients.Items)
                    {
                        IContact contact = item.Tag as IContact;

                        if (contact != null)
                        {
                            if (contact is Contact)
                            {
                                Contact tmp = (Contact)contact;

                                try
                                {
                                    ht.Add(tmp.EmailAddress, tmp);

                                }
                                catch (Exception ex)
                                {
                                    Logger.WriteToLog(Utils.FormatExceptionMessage(ex, true));
                                }
                            }
                            else if (contact is ContactGroup)
                            {
                                ContactGroup group = (ContactGroup)contact;

                                if (group.Contacts != null && group.Contacts.Count > 0)
                                {
                                    foreach (Contact tmp in group.Contacts)
                                    {
                                        try
                                        {
                                            ht.Add(tmp.EmailAddress, tmp);
                                        }
                                        catch (Exception ex)
                                        {
                                            Logger.WriteToLog(Utils.FormatExceptionMessage(ex, true));
                                        }
                                    }
                                }
                            }
                        }
                    }

                    if (ht != null && ht.Count > 0)
                    {
                        // Hashtable enumeration order is not insertion order, so addresses need
                        // not be sent in list order.
                        foreach (string key in ht.Keys)
                        {
                            Contact contact = ht[key] as Contact;

                            if (contact != null)
                            {
                                try
                                {
                                    // An address that MailAddress rejects is logged and dropped
                                    // here, so it is counted in neither the sent nor the failed
                                    // totals.
                                    to.Add(new MailAddress(key, contact.DisplayName));
                                }
                                catch (Exception ex)
                                {
                                    Logger.WriteToLog(Utils.FormatExceptionMessage(ex, true));
                                }
                            }
                        }
                    }

                    // Checked again here because a host problem must stop the send before any PDF
                    // is created.
                    if (string.IsNullOrEmpty(this.smtpConfig.Host))
                    {
                        throw new Exception("No SMTP host specified.");
                    }

                    this.backgroundWorker.ReportProgress(1, "Connecting to mail server...");

                    SmtpClient smtpClient = this.ConnectToSmtpServer(this.smtpConfig.Host, this.smtpConfig.Port, this.smtpConfig.UserID, this.smtpConfig.PassWord);

                    // The client is null only when the host is empty, which the check above
                    // already rules out.
                    if (smtpClient != null)
                    {
                        if (this.songSet != null && this.songSet.Songs != null)
                        {
                            int indx = 0;

                            foreach (Song song in this.songSet.Songs)
                            {
                                this.backgroundWorker.ReportProgress(1, "Creating attachments...");

                                indx++;
                                // Songs are numbered from 1 in set order. For example, the second
                                // song with title T and TransposeKey K gives "2 T K.pdf" in
                                // Common.TempFolder.
                                string fileName = indx + " " + song.Title + " " + song.TransposeKey + ".pdf";
                                string fileToCreate = Path.Combine(Common.TempFolder, fileName);

                                // Removes any earlier file with the same name so the export writes
                                // a fresh copy.
                                Utils.DeleteFile(fileToCreate);

                                IOResult ioResult = ExportHelper.Export(song, fileToCreate, true, null);

                                if (ioResult != null)
                                {
                                    if (ioResult.Successful)
                                    {
                                        try
                                        {
                                            // Keys are the file paths, and the index in each name
                                            // keeps them distinct. A song whose export failed is
                                            // only reported, and the send goes on without its PDF.
                                            attachments.Add(fileToCreate, song);
                                        }
                                        catch (Exception ex)
                                        {
                                            Logger.WriteToLog(Utils.FormatExceptionMessage(ex, true));
                                        }
                                    }
                                    else
                                    {
                                        Logger.WriteToLog("Failed to create attachment file." + Environment.NewLine + ioResult.Comments);
                                        MessageBox.Show("Failed to create an attachment for song: " + song.Title + "." + Environment.NewLine +
                                            "More information may be available in the application log at: " + Environment.NewLine +
                                            Common.logFile + ".", "liveChord - Send Agenda", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }
                                }
                                else
                                {
                                    Logger.WriteToLog("Failed to create attachment file for song: " + song.Title + "." + Environment.NewLine + "No result was returned from the exporter.");

                                    MessageBox.Show("Failed to create an attachment for song: " + song.Title + "." + Environment.NewLine +
                                        "More information may be available in the application log at: " + Environment.NewLine +
                                        Common.logFile + ".", "liveChord - Send Agenda", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }
                        }

                        // Counts sends made with the current client, for the throttle check below.
                        int j = 0;

                        foreach (MailAddress mailAddress in to)
                        {
                            // Cancel stops before the next recipient; the summary counts those
                            // sent so far.
                            if (this.backgroundWorker.CancellationPending)
                            {
                                e.Cancel = true;
                                break;
                            }

                            // The one message object is reused, so clearing To keeps each email to
                            // exactly one recipient.
                            message.To.Clear();

                            message.To.Add(mailAddress);

                            // The earlier recipient's attachments are disposed, which closes
                            // their PDFs, before they are cleared.
                            foreach (Attachment attachment in message.Attachments)
                            {
                                attachment.Dispose();
                            }
                            message.Attachments.Clear();

                            // The contact is looked up by address. Only contacts with
                            // IncludeChords get all the exported PDFs; the rest get the body
                            // alone.
                            Contact contact = ht[mailAddress.Address] as Contact;

                            if (contact != null && contact.IncludeChords && attachments != null && attachments.Count > 0)
                            {
                                foreach (string fileName in attachments.Keys)
                                {
                                    try
                                    {
                                        message.Attachments.Add(new Attachment(fileName, new ContentType("application/pdf")));
                                    }
                                    catch (Exception ex)
                                    {
                                        Logger.WriteToLog(Utils.FormatExceptionMessage(ex, true));
                                    }
                                }
                            }

                            try
                            {
                                this.backgroundWorker.ReportProgress(1, "Sending agenda to " + mailAddress.DisplayName + ".  Please wait...");

                                // A send failure is logged, the address is added to the failed
                                // list and the loop moves on to the next address.
                                smtpClient.Send(message);

                                recipientsSent.Add(mailAddress);
                            }
                            catch (Exception ex)
                            {
                                Logger.WriteToLog(Utils.FormatExceptionMessage(ex, true));
                                recipientsFailed.Add(mailAddress);
                            }

                            j++;

                            // After Common.eMailThrottle sends, a new client is created and the
                            // count starts again. For example, with a throttle of 10, sends 1 to
                            // 10 use the first client and send 11 uses a new one.
                            if (j >= Common.eMailThrottle)
                            {
                                smtpClient = this.ConnectToSmtpServer(this.smtpConfig.Host, this.smtpConfig.Port, this.smtpConfig.UserID, this.smtpConfig.PassWord);

                                if (smtpClient == null)
                                {
                                    break;
                                }

                                j = 0;
                            }
                        }
                    }

                    // Built after the loop, so a cancelled send still gets a summary. For example,
                    // 5 sent and 1 failed gives the success line, a failure count and one indented
                    // "Name (address)" line.
                    string progressText = "Sending agendas has completed." + Environment.NewLine + Environment.NewLine + "Successfully sent " + recipientsSent.Count + " message(s)." + Environment.NewLine;

                    if (recipientsFailed.Count > 0)
                    {
                        progressText += Environment.NewLine + "Failed to send " + recipientsFailed.Count + " message(s) to: " + Environment.NewLine;

                        for (int i = 0; i < recipientsFailed.Count; i++)
                        {
                            MailAddress mailAddress = (MailAddress)recipientsFailed[i];
                            progressText += "     " + mailAddress.DisplayName + " (" + mailAddress.Address + ")" + Environment.NewLine;
                        }
                    }

                    // Stored in Tag, not shown at once; RunWorkerCompleted makes the label visible
                    // so the user can click it for this text.
                    this.lblProgress.Tag = progressText;
                    this.backgroundWorker.ReportProgress(1, "Agenda sent to " + recipientsSent.Count + " recipients.");
                }
                else
                {
                    // With no recipients nothing is sent and no new summary is stored, so Tag
                    // keeps any summary from an earlier send.
                    MessageBox.Show("Please select one or more recipients to send this agenda to.", "liveChord - Send Agendas", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                string exMessage = Utils.FormatExceptionMessage(ex, true);
                Logger.WriteToLog(exMessage);
                MessageBox.Show("Unaible to send the agenda." + Environment.NewLine +
                    "More information may be available in the application log located at: " + Common.logFile + ".", "liveChord - Send Agendas", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Disposing the message closes the last attachments, so the PDFs can be cleaned up.
                message.Dispose();
            }
        }

        /// <summary>
        /// Runs on the UI thread. ProgressPercentage is used as a step size of 1 that is added to
        /// Value, not as a percentage. The empty catch ignores any failure of either update.
        /// </summary>
        private void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                this.progressBar.Value += e.ProgressPercentage;
                this.lblProgress.Text = Utils.getStringValue(e.UserState.ToString());
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Resets and hides the bar, shows the summary label only when DoWork stored a summary and
        /// sets the button back to Close. Common.CleanUpTempFiles is called after DoWork has
        /// already disposed the message and its attachments, so the PDF files are closed by then.
        /// </summary>
        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.progressBar.Value = this.progressBar.Minimum;
            this.progressBar.Visible = false;
            this.lblProgress.Visible = this.lblProgress.Tag != null;
            this.btnCancel.Text = "Close";
            Common.CleanUpTempFiles();
        }
        #endregion

        /// <summary>
        /// Shows the summary stored by DoWork; nothing happens when no summary has been stored yet.
        /// </summary>
        private void lblProgress_Click(object sender, EventArgs e)
        {
            string progressText = this.lblProgress.Tag as string;

            if (!string.IsNullOrEmpty(progressText))
            {
                MessageBox.Show(progressText, "liveChord - Send Agendas", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
    }
}
