/*
 * Shows a dialog for creating a team member or editing an existing Contact, and saves the result
 * through Common.songData. The constructor fills the fields from the contact passed in, or leaves
 * them blank when it is null. The OK handler copies the fields back into that same contact or a
 * new one, then calls AddContact or UpdateContact depending on whether a contact was passed. Only
 * a non-null save result sets DialogResult to OK; otherwise the dialog stays open with a message.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using alraFen.liveChord.liveLib.Classes;

namespace alraFen.liveChord.UI.Forms
{
    /// <summary>
    /// Adds a new team member, or edits the one passed in, and saves it to the database.
    /// </summary>
    public partial class AddMemberForm : Form
    {
        /// <summary>
        /// Null when adding; this null check picks both the title and, in btnOK_Click, whether to
        /// add or update.
        /// </summary>
        private Contact contact;

        public AddMemberForm()
            : this(null)
        {
        }

        public AddMemberForm(Contact contact)
        {
            InitializeComponent();

            this.contact = contact;

            radTitleBar1.Caption = contact == null ? "Add Team Member" : "Edit Team Member";
            radTitleBar1.ForeColor = Color.Silver;
            radTitleBar1.TitleBarElement.ForeColor = Color.Silver;
            radTitleBar1.TitleBarElement.CloseButton.ForeColor = Color.Silver;

            if (contact != null)
            {
                tbFirstName.Text = contact.FirstName;
                tbLastName.Text = contact.LastName;
                tbEmailAddress.Text = contact.EmailAddress;
                tbPhone1.Text = contact.Phone1;
                tbPhone2.Text = contact.Phone2;
                tbAddress1.Text = contact.Address1;
                tbAddress2.Text = contact.Address2;
                tbAddress3.Text = contact.Address3;
                tbCity.Text = contact.City;
                tbStateCode.Text = contact.StateCode;
                tbPostalCode.Text = contact.PostalCode;
                tbCountryCode.Text = contact.CountryCode;
                tbComments.Text = contact.Comments;
                cbIncludeChords.Checked = contact.IncludeChords;

                // DateTime.MinValue means no birthday; the picker cannot show it, so it is left
                // unchecked.
                if (contact.BirthDay > dtpBirthDay.MinDate && contact.BirthDay < dtpBirthDay.MaxDate)
                {
                    // Reached only for dates strictly inside the picker's range, because setting
                    // Value outside MinDate..MaxDate throws.
                    dtpBirthDay.Value = contact.BirthDay;
                    dtpBirthDay.Checked = true;
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // E-mail is the only required field; whitespace-only text counts as empty, and
            // returning leaves the dialog open.
            if (string.IsNullOrEmpty(tbEmailAddress.Text.Trim()))
            {
                MessageBox.Show("Please enter an e-mail address for this team member.", "liveChord - Team Member", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // When editing, the passed-in contact is changed in place before saving, so the
            // caller's object holds the new values even if the save then fails.
            Contact edited = contact ?? new Contact();

            // Only the names and e-mail are trimmed; the other fields are stored as typed.
            edited.FirstName = tbFirstName.Text.Trim();
            edited.LastName = tbLastName.Text.Trim();
            edited.EmailAddress = tbEmailAddress.Text.Trim();
            edited.Phone1 = tbPhone1.Text;
            edited.Phone2 = tbPhone2.Text;
            edited.Address1 = tbAddress1.Text;
            edited.Address2 = tbAddress2.Text;
            edited.Address3 = tbAddress3.Text;
            edited.City = tbCity.Text;
            edited.StateCode = tbStateCode.Text;
            edited.PostalCode = tbPostalCode.Text;
            edited.CountryCode = tbCountryCode.Text;
            edited.Comments = tbComments.Text;
            edited.IncludeChords = cbIncludeChords.Checked;
            // An unchecked picker stores DateTime.MinValue, which the constructor's range check
            // treats as no birthday; .Date drops the time of day.
            edited.BirthDay = dtpBirthDay.Checked ? dtpBirthDay.Value.Date : DateTime.MinValue;

            try
            {
                Contact saved = contact == null
                    ? Common.songData.AddContact(edited, false)
                    : Common.songData.UpdateContact(edited);

                // A null result counts as a failed save, so DialogResult is left unset and the
                // dialog stays open.
                if (saved != null)
                {
                    this.DialogResult = DialogResult.OK;
                }
                else
                {
                    MessageBox.Show("The team member could not be saved.", "liveChord - Team Member", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is logged; the user is pointed to Common.logFile for
                // details.
                Logger.WriteToLog(ex.Message);
                MessageBox.Show("Sorry! An error occurred saving the team member." + Environment.NewLine +
                                "More information may be available in the application log located at: " +
                                Environment.NewLine + Common.logFile + ".", "liveChord - Team Member",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Nothing has been written to the contact at this point, because only the OK handler
            // copies the fields.
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
