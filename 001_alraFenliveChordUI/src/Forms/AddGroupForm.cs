/*
 * Opens empty for a new group, or filled from the ContactGroup it is given, and lists every single
 * contact from the address book with the current members ticked. On OK it checks the name, copies
 * the fields and ticked contacts onto the group or a new one, and calls AddContactGroup or
 * UpdateContactGroup depending on whether a group was passed in. The dialog closes with OK only
 * when the store returns a group.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using alraFen.liveChord.liveLib.Classes;

namespace alraFen.liveChord.UI.Forms
{
    /// <summary>
    /// Adds a new team group, or edits the one passed in, with its members checked from the
    /// address book; the group and its membership are saved to the database together.
    /// </summary>
    public partial class AddGroupForm : Form
    {
        /// <summary>
        /// Null when adding; otherwise the group being edited, which btnOK_Click changes in place.
        /// </summary>
        private ContactGroup group;

        public AddGroupForm()
            : this(null)
        {
        }

        public AddGroupForm(ContactGroup group)
        {
            InitializeComponent();

            this.group = group;

            radTitleBar1.Caption = group == null ? "Add Team Group" : "Edit Team Group";
            radTitleBar1.ForeColor = Color.Silver;
            radTitleBar1.TitleBarElement.ForeColor = Color.Silver;
            radTitleBar1.TitleBarElement.CloseButton.ForeColor = Color.Silver;

            if (group != null)
            {
                tbGroupName.Text = group.GroupName;
                tbGroupDescription.Text = group.GroupDescription;
            }

            clbMembers.DisplayMember = "DisplayName";

            List<IContact> contacts = Common.songData.GetAllContactsList();

            if (contacts != null)
            {
                foreach (IContact contact in contacts)
                {
                    // Only single contacts can be members; groups are not nested here.
                    if (contact is Contact)
                    {
                        // A contact counts as a member when the group's GetContact returns
                        // something for it.
                        bool isMember = group != null && group.GetContact(contact) != null;
                        clbMembers.Items.Add(contact, isMember);
                    }
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // A name made only of spaces is rejected too; returning without setting DialogResult
            // keeps the dialog open.
            if (string.IsNullOrEmpty(tbGroupName.Text.Trim()))
            {
                MessageBox.Show("Please enter a name for this group.", "liveChord - Team Group", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // When editing, the caller's own object is changed, so it holds the new values even if
            // the save below fails.
            ContactGroup edited = group ?? new ContactGroup();

            edited.GroupName = tbGroupName.Text.Trim();
            // Unlike the name, the description is saved untrimmed.
            edited.GroupDescription = tbGroupDescription.Text;

            // The store compares this list with the saved membership and adds or removes rows.
            List<IContact> members = new List<IContact>();
            foreach (object item in clbMembers.CheckedItems)
            {
                members.Add((IContact)item);
            }
            edited.Contacts = members;

            try
            {
                ContactGroup saved = group == null
                    ? Common.songData.AddContactGroup(edited, false)
                    : Common.songData.UpdateContactGroup(edited);

                if (saved != null)
                {
                    // Setting DialogResult on a modal form closes it.
                    this.DialogResult = DialogResult.OK;
                }
                else
                {
                    // The dialog stays open with the entries kept, so the user can try again or
                    // cancel.
                    MessageBox.Show("The group could not be saved.", "liveChord - Team Group", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is logged here.
                Logger.WriteToLog(ex.Message);
                MessageBox.Show("Sorry! An error occurred saving the group." + Environment.NewLine +
                                "More information may be available in the application log located at: " +
                                Environment.NewLine + Common.logFile + ".", "liveChord - Team Group",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
