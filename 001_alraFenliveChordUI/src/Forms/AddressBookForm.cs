/*
 * Shows every contact group and single contact from Common.songData in a list box, and lets the
 * user add, edit and delete them. BindAddressBook rebuilds the list, storing each IContact in its
 * item's Tag, and every other handler reads contacts back from those tags. The add buttons and
 * double-click open the member or group dialogs and then rebind. Deleting asks the data store
 * first and, only if it reports success, removes the matching item found by GetContactIndex;
 * deleting a single contact also strips it from group member lists held in the list's tags. OK and
 * Cancel only set DialogResult for the caller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using alraFen.liveChord.liveLib.Classes;
using alraFen.liveChord.UI.Controls;

namespace alraFen.liveChord.UI.Forms
{
    public partial class AddressBookForm : Form
    {
        /// <summary>
        /// Holds designer-created components; Dispose releases them only when disposing is true and
        /// the container exists.
        /// </summary>
        private IContainer components;
        private RadTitleBar radTitleBar1;
        private GlassButton btnOK;
        private GlassButton btnCancel;
        /// <summary>
        /// Each item's Tag carries the IContact it displays, which is how delete, lookup and edit
        /// recover the underlying contact.
        /// </summary>
        private RadListBox lvAddressBook;
        private Label label2;
        private GlassButton btnAddMember;
        private GlassButton btnAddGroup;
        private GlassButton btnDelete;
        private ImageList imageList1;
        private Panel panel1;
        private Panel pnlFormBorder;
        private Panel panel3;

        #region Constructors

        public AddressBookForm()
        {
            InitializeComponent();

            // Runs after InitializeComponent because binding and title bar styling need the
            // designer-created controls to exist.
            InitForm();
        }

        ~AddressBookForm()
        {

        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Initialization

        private void InitForm()
        {
            BindAddressBook();

            // The colour is set on the control, its title bar element and the close button
            // separately so each part shows silver text.
            radTitleBar1.Caption = "Team Manager";
            radTitleBar1.ForeColor = Color.Silver;
            radTitleBar1.TitleBarElement.ForeColor = Color.Silver;
            radTitleBar1.TitleBarElement.CloseButton.ForeColor = Color.Silver;
        }
        
        private void BindAddressBook()
        {
            // Clearing first means each rebind after an add, edit or delete replaces the items
            // rather than appending duplicates.
            lvAddressBook.Items.Clear();

            List<IContact> contactGroups = Common.songData.GetAllContactsList();

            // A null result from the data store leaves the list empty instead of failing in the
            // loop.
            if (contactGroups != null)
            {
                foreach (IContact mr in contactGroups)
                {
                    AddRecipientToList(lvAddressBook, mr);
                }
            }
        }

        #endregion

        #region Events

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // On a form shown with ShowDialog, setting DialogResult closes it and hands this value
            // back to the caller.
            this.DialogResult = DialogResult.Cancel;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        private void AddressBookForm_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The parameter is typed as Control but is cast to RadListBox when the item is added, so
        /// any other control type would throw an InvalidCastException.
        /// </summary>
        private void AddRecipientToList(Control listBox, IContact mr)
        {
            RadListBoxItem lvi = new RadListBoxItem(mr.DisplayName);
            lvi.Tag = mr;

            // Groups get image 0; single contacts and any other IContact implementation get image
            // 1.
            if (mr is ContactGroup)
            {
                lvi.ImageIndex = 0;
            }
            else
            {
                lvi.ImageIndex = 1;
            }

            lvi.ImageAlignment = ContentAlignment.MiddleLeft;
            lvi.TextImageRelation = TextImageRelation.ImageBeforeText;
            lvi.StringAlignment = StringAlignment.Far;

            ((RadListBox)listBox).Items.Add(lvi);
        }

        #endregion

        private void btnAddMember_Click(object sender, EventArgs e)
        {
            AddMemberForm frmAddMember = new AddMemberForm();

            DialogResult dlgResult = frmAddMember.ShowDialog();
            // Rebinding only on OK leaves the list unchanged when the dialog is cancelled.
            if (dlgResult == DialogResult.OK)
            {
                BindAddressBook();
            }
        }

        private void btnAddGroup_Click(object sender, EventArgs e)
        {
            AddGroupForm frmAddGroup = new AddGroupForm();
            DialogResult dlgResult = frmAddGroup.ShowDialog();

            if (dlgResult == DialogResult.OK)
            {
                BindAddressBook();
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Deletion needs at least one selected item; with none, nothing is asked or removed.
            if (lvAddressBook.SelectedItems != null && lvAddressBook.SelectedItems.Count > 0)
            {
                DialogResult result = MessageBox.Show("The selected groups/contacts will be removed.  Continue?", "liveChord", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (result == DialogResult.Yes)
                {
                    // Selected contacts are gathered into a separate list before anything is
                    // deleted, because each deletion removes items from lvAddressBook.
                    List<IContact> contactsToDelete = new List<IContact>();

                    for (int i = 0; i < lvAddressBook.SelectedItems.Count; i++)
                    {
                        // Selected items without a Tag are skipped, since they hold no contact to
                        // delete.
                        if (lvAddressBook.SelectedItems[i].Tag != null)
                        {
                            IContact contact = (IContact)lvAddressBook.SelectedItems[i].Tag;
                            contactsToDelete.Add(contact);
                        }
                    }
                    if (contactsToDelete != null && contactsToDelete.Count > 0)
                    {
                        foreach (IContact contact in contactsToDelete)
                        {
                            DeleteContact(contact);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes the contact from the data store first and changes the list only when the store
        /// returns true; a false result leaves the item showing with no message. Any exception is
        /// logged and reported in a dialog that names the contact and the log file path.
        /// </summary>
        private void DeleteContact(IContact contact)
        {
            if (contact != null)
            {
                try
                {
                    if (contact is ContactGroup)
                    {
                        ContactGroup group = (ContactGroup)contact;

                        // Only the group's own list item is removed; contacts that belonged to it
                        // are left in the list.
                        if (Common.songData.DeleteContactGroup(group.ID))
                        {
                            // delete contact from list
                            int contactIndex = GetContactIndex(group);
                            if (contactIndex != -1)
                            {
                                lvAddressBook.Items.RemoveAt(contactIndex);
                            }
                        }
                    }
                    else if (contact is Contact)
                    {
                        Contact singleContact = (Contact)contact;
                        if (Common.songData.DeleteContact(singleContact.ID))
                        {
                            // delete contact from list
                            int contactIndex = GetContactIndex(singleContact);
                            if (contactIndex != -1)
                            {
                                lvAddressBook.Items.RemoveAt(contactIndex);
                            }
                            // remove contact from all groups in list
                            for (int i = 0; i < lvAddressBook.Items.Count; i++)
                            {
                                // Group items keep their member lists in their tags, so the
                                // deleted contact is removed from each of those in-memory lists as
                                // well, without rebinding from the store.
                                ContactGroup group = lvAddressBook.Items[i].Tag as ContactGroup;
                                if (group != null && group.Contacts != null)
                                {
                                    for (int j = 0; j < group.Contacts.Count; j++)
                                    {
                                        IContact igc = group.Contacts[j];

                                        if (igc != null && igc.ID == contact.ID)
                                        {
                                            // The ID match alone could also hit a nested group
                                            // that shares the contact's ID, so the runtime types
                                            // must also be equal. For example, a group with ID 7
                                            // inside a group is kept when the single contact with
                                            // ID 7 is deleted.
                                            if (igc.GetType() == contact.GetType())
                                            {
                                                group.Contacts.RemoveAt(j);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Only the exception message is logged, not the stack trace.
                    Logger.WriteToLog(ex.Message);
                    MessageBox.Show("Sorry! An error occurred deleting the contact " + contact.DisplayName + "." +
                                    Environment.NewLine +
                                    "More information may be available in the application log located at: " +
                                    Environment.NewLine + Common.logFile + ".", "liveChord - Delete Contact",
                                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Scans the items in order and returns the index of the first one whose tag is the same
        /// kind (group or single contact) with the same ID. It returns -1 for a null contact, an
        /// empty list or no match. For example, with a group with ID 3 at index 0 and a contact
        /// with ID 3 at index 2, looking up that contact returns 2.
        /// </summary>
        private int GetContactIndex(IContact contact)
        {
            int index = -1;

            if (contact != null && lvAddressBook.Items != null && lvAddressBook.Items.Count > 0)
            {
                for (int i = 0; i < lvAddressBook.Items.Count; i++)
                {
                    if (lvAddressBook.Items[i].Tag != null)
                    {
                        // The cast assumes every non-null Tag is an IContact, which holds for
                        // items added by AddRecipientToList.
                        IContact iContact = (IContact)lvAddressBook.Items[i].Tag;

                        if (iContact is ContactGroup && contact is ContactGroup)
                        {
                            ContactGroup group1 = (ContactGroup)iContact;
                            ContactGroup group2 = (ContactGroup)contact;

                            if (group1.ID == group2.ID)
                            {
                                index = i;
                                break;
                            }
                        }
                        else if (iContact is Contact && contact is Contact)
                        {
                            Contact singleContact1 = (Contact)iContact;
                            Contact singleContact2 = (Contact)contact;

                            if (singleContact1.ID == singleContact2.ID)
                            {
                                index = i;
                                break;
                            }
                        }
                    }
                }
            }

            return index;
        }

        private void lvAddressBook_DoubleClick(object sender, EventArgs e)
        {
            // Only the single SelectedItem is edited, even when several items are selected.
            if (lvAddressBook.SelectedItem != null)
            {
                // If the selected item is not a RadElement, the as-cast yields null and the
                // double-click does nothing.
                RadElement element = lvAddressBook.SelectedItem as RadElement;
                if (element != null && element.Tag != null)
                {
                    IContact contact = (IContact)element.Tag;

                    if (contact is ContactGroup)
                    {
                        AddGroupForm frmEdit = new AddGroupForm((ContactGroup)contact);
                        frmEdit.ShowDialog();

                        // Unlike the add buttons, editing rebinds whatever the dialog returns, so
                        // even a cancelled edit reloads the list from the data store.
                        BindAddressBook();
                    }
                    else if (contact is Contact)
                    {
                        AddMemberForm frmEdit = new AddMemberForm((Contact)contact);
                        frmEdit.ShowDialog();

                        BindAddressBook();
                    }
                }
            }
        }
    }
}
