/*
 * Exercises the e-mail features of the UI against a local SMTP server: the account settings,
 * address book members and groups, and sending a set list's agenda. Private controls and handlers
 * of the forms are reached through reflection with Field and Call, so the tests fill text boxes
 * and press buttons as a user would. The aiosmtpd Python module stores every received mail as a
 * file in a Maildir, and the send test reads those files back to count mails per recipient. Each
 * test begins from an empty home folder via TestData.StartOnEmptyHome.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows.Forms;
using alraFen.liveChord.liveLib.Classes;
using alraFen.liveChord.UI.Controls.Properties;
using alraFen.liveChord.UI.Forms;
using Telerik.WinControls.UI;
using Xunit;

namespace liveChord.Tests
{
    public class MailTests
    {
        static T Field<T>(object owner, string name)
        {
            // Reads a private instance field by name; if the name is wrong, GetField returns null
            // and the GetValue call throws.
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        static object Call(object owner, string name, params object[] args)
        {
            MethodInfo method = owner.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic);
            // Event handlers take two parameters, so a two-parameter method called with no
            // arguments gets the owner and EventArgs.Empty, as in Call(form, "btnOK_Click"). Every
            // other call passes args unchanged, as in DeleteContact with the group.
            return method.Invoke(owner, method.GetParameters().Length == 2 && args.Length == 0 ? new object[] { owner, EventArgs.Empty } : args);
        }

        /// <summary>
        /// Debian's aiosmtpd on a free loopback port, storing each mail in the Maildir at mailDir.
        /// </summary>
        static Process StartSmtpServer(string mailDir, out int port)
        {
            // Binding to port 0 lets the operating system pick a free loopback port; its number is
            // read and the listener stopped, so the server can bind the same port.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();

            // The server listens on that port and passes each message to the Mailbox handler, with
            // mailDir as its argument.
            Process server = Process.Start(new ProcessStartInfo("/usr/bin/python3",
                "-m aiosmtpd -n -l 127.0.0.1:" + port + " -c aiosmtpd.handlers.Mailbox " + mailDir) { UseShellExecute = false });
            // Polls by connecting every 100 ms for up to 100 tries, about ten seconds. The first
            // successful connection returns the process; otherwise the process is killed and the
            // test fails.
            for (int i = 0; i < 100; i++)
            {
                try { new TcpClient("127.0.0.1", port).Close(); return server; }
                catch (SocketException) { Thread.Sleep(100); }
            }
            server.Kill();
            throw new Exception("The SMTP server did not start.");
        }

        /// <summary>
        /// Fills the "eMail Account" options page as a user does and saves it.
        /// </summary>
        static void SaveAccount(string host, int port, string from)
        {
            using (Form options = new Form())
            {
                EmailAccountProperties page = new EmailAccountProperties();
                options.Controls.Add(page);
                options.Show();
                Field<TextBox>(page, "tbHost").Text = host;
                Field<NumericUpDown>(page, "nudPort").Value = port;
                Field<TextBox>(page, "tbFromEmailAddress").Text = from;
                // SaveSettings must report true; the saved account is what SendAgendaForm and the
                // tests later read through GetSMTPConfig.
                Assert.True(page.SaveSettings());
            }
        }

        static Contact AddMember(string first, string email, bool includeChords)
        {
            using (AddMemberForm form = new AddMemberForm())
            {
                Field<TextBox>(form, "tbFirstName").Text = first;
                Field<TextBox>(form, "tbEmailAddress").Text = email;
                Field<CheckBox>(form, "cbIncludeChords").Checked = includeChords;
                // The OK handler is invoked directly and must set DialogResult to OK; the new
                // contact is then looked up in the library by its e-mail address, which must match
                // exactly one contact.
                Call(form, "btnOK_Click");
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            return Common.songData.GetAllContactsList().OfType<Contact>().Single(c => c.EmailAddress == email);
        }

        static ContactGroup AddGroup(string name, params Contact[] members)
        {
            using (AddGroupForm form = new AddGroupForm())
            {
                Field<TextBox>(form, "tbGroupName").Text = name;
                CheckedListBox list = Field<CheckedListBox>(form, "clbMembers");
                for (int i = 0; i < list.Items.Count; i++)
                {
                    // Every listed contact is checked or unchecked by comparing IDs, so only the
                    // given members end up in the group.
                    list.SetItemChecked(i, members.Any(m => m.ID == ((Contact)list.Items[i]).ID));
                }
                Call(form, "btnOK_Click");
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            return Common.songData.GetAllContactsList().OfType<ContactGroup>().Single(g => g.GroupName == name);
        }

        [Fact]
        public void SetListSentToGroupAndContactGivesOneMailPerAddress()
        {
            TestData.StartOnEmptyHome();
            string mailDir = Path.Combine(TestData.NewFolder(), "mail");
            int port;
            Process server = StartSmtpServer(mailDir, out port);
            try
            {
                // The account points at the local server. Anna's member includes chords and Ben's
                // does not, which later decides which mail carries a PDF.
                SaveAccount("127.0.0.1", port, "leader@band.test");
                Contact anna = AddMember("Anna", "anna@band.test", true);
                Contact ben = AddMember("Ben", "ben@band.test", false);
                AddGroup("Band", anna, ben);

                using (MainForm main = new MainForm())
                {
                    // Clicks the first entry of the open-set-list menu; its set becomes
                    // main.CurrentSongSet, which the agenda form is built from.
                    Field<ToolStripMenuItem>(main, "mnuOpenSetList").DropDownItems[0].PerformClick();
                    using (SendAgendaForm form = new SendAgendaForm(main.CurrentSongSet))
                    {
                        form.Show();
                        Assert.Equal("liveChord Agenda: " + main.CurrentSongSet.Title, Field<TextBox>(form, "tbSubject").Text);

                        // The group and Anna once more on her own: Anna must get one mail only.
                        RadListBox book = Field<RadListBox>(form, "lvAddressBook");
                        for (int i = 0; i < book.Items.Count; i++)
                        {
                            // Selects every group and also Anna's own entry, which gives two
                            // recipient rows: the group and Anna. The send must still reach each
                            // address only once.
                            book.SetSelected(i, book.Items[i].Tag is ContactGroup || ((IContact)book.Items[i].Tag).ID == anna.ID);
                        }
                        Call(form, "btnAddRecipient_Click");
                        Assert.Equal(2, Field<RadListBox>(form, "lvRecipients").Items.Count);

                        // The send runs on the form's BackgroundWorker; the loop pumps messages
                        // with DoEvents so that its completion can be handled on this thread, and
                        // it gives up at the 60-second deadline.
                        Call(form, "btnSend_Click");
                        BackgroundWorker worker = Field<BackgroundWorker>(form, "backgroundWorker");
                        DateTime deadline = DateTime.Now.AddSeconds(60);
                        while (worker.IsBusy && DateTime.Now < deadline)
                        {
                            Application.DoEvents();
                            Thread.Sleep(20);
                        }
                        Label summary = Field<Label>(form, "lblProgress");
                        Assert.True(summary.Visible);
                        // Two recipients: Anna once and Ben through the group. The label's Tag
                        // holds the longer send log.
                        Assert.Equal("Agenda sent to 2 recipients.", summary.Text);
                        Assert.Contains("Successfully sent 2 message(s).", (string)summary.Tag);

                        // Sent once more and cancelled at once: no one gets it.
                        Call(form, "btnSend_Click");
                        Call(form, "btnCancel_Click");
                        while (worker.IsBusy && DateTime.Now < deadline)
                        {
                            Application.DoEvents();
                            Thread.Sleep(20);
                        }
                        Assert.Equal("Agenda sent to 0 recipients.", summary.Text);
                    }
                }
                // Once the form is disposed, its temporary folder must no longer exist.
                Assert.False(Directory.Exists(Common.TempFolder));

                // The Mailbox handler writes each message as a file in the Maildir's new folder,
                // and the X-RcptTo header names its recipient. Only the mail to the member who
                // includes chords carries a PDF with the song.
                string[] mails = Directory.GetFiles(Path.Combine(mailDir, "new")).Select(File.ReadAllText).ToArray();
                Assert.Equal(2, mails.Length);
                string annaMail = mails.Single(m => m.Contains("X-RcptTo: anna@band.test"));
                string benMail = mails.Single(m => m.Contains("X-RcptTo: ben@band.test"));
                Assert.Contains("application/pdf", annaMail);
                Assert.Contains("Silent Night", annaMail);
                Assert.DoesNotContain("application/pdf", benMail);
            }
            finally
            {
                // The server is killed even when an assertion fails, and waited for so that the
                // process has exited before the next test.
                server.Kill();
                server.WaitForExit();
            }
        }

        [Fact]
        public void DeletingAGroupKeepsItsMember()
        {
            TestData.StartOnEmptyHome();
            Contact anna = AddMember("Anna", "anna@band.test", true);
            ContactGroup band = AddGroup("Band", anna);
            Assert.Equal(anna.ID, band.Contacts.Single().ID);

            using (AddressBookForm book = new AddressBookForm())
            {
                // DeleteContact gets the group; afterwards the address book lists only Anna's
                // display name, and the library still holds her as its single contact.
                Call(book, "DeleteContact", band);
                Assert.Equal(new[] { anna.DisplayName }, Field<RadListBox>(book, "lvAddressBook").Items.Select(i => i.Text));
            }
            Assert.Equal(anna.ID, Common.songData.GetAllContactsList().Single().ID);
        }

        [Fact]
        public void MissingOrIncompleteAccountLeadsToTheAccountOffer()
        {
            TestData.StartOnEmptyHome();
            // The constructor itself would ask with a MessageBox, so the form's deciding check is
            // called on an instance that did not run it, with the account InitForm reads.
            SendAgendaForm form = (SendAgendaForm)FormatterServices.GetUninitializedObject(typeof(SendAgendaForm));
            // The uninitialized object never ran a constructor, so its finalizer is suppressed and
            // Form cleanup is not run on it.
            GC.SuppressFinalize(form);
            FieldInfo account = typeof(SendAgendaForm).GetField("smtpConfig", BindingFlags.Instance | BindingFlags.NonPublic);

            Assert.False(Common.songData.GetSMTPConfig().HasResults);
            // With no account saved, GetSMTPConfig has no results, smtpConfig is left at its
            // default null, and the check fails.
            Assert.False((bool)Call(form, "ValidateSmtpConfig"));

            SaveAccount("127.0.0.1", 25, "");
            account.SetValue(form, Common.songData.GetSMTPConfig().Results[0]);
            // A host and port with an empty sender address still fail the check; the same account
            // with a sender address passes, so the sender address is required.
            Assert.False((bool)Call(form, "ValidateSmtpConfig"));

            SaveAccount("127.0.0.1", 25, "leader@band.test");
            account.SetValue(form, Common.songData.GetSMTPConfig().Results[0]);
            Assert.True((bool)Call(form, "ValidateSmtpConfig"));
        }
    }
}
