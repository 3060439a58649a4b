/*
 * A named, numbered collection of IContact entries that is itself an IContact, so a group can hold
 * contacts and other groups. Neither constructor creates the member list: it stays null until the
 * first AddContact call, or until the Contacts setter replaces it. GetContact scans that list for
 * an entry of the same concrete kind (Contact or ContactGroup) with an equal ID. DisplayName
 * exposes the group name to IContact consumers.
 */
using System.Collections.Generic;

namespace alraFen.liveChord.liveLib.Classes
{
    public class ContactGroup : IContact
    {

        #region private fields
        int id;
        string groupName;
        string groupDesc;
        List<IContact> contacts;
        #endregion

        #region constructors
        /// <summary>
        /// Leaves ID at 0 and the name, description and member list null.
        /// </summary>
        public ContactGroup() : base () { }
        public ContactGroup(int ID, string groupName)
        {
            this.id = ID;
            this.groupName = groupName;
        }
        #endregion

        #region public Properties
        public string GroupName
        {
            get { return this.groupName; }
            set { this.groupName = value; }
        }
        public int ID
        {
            get { return this.id; }
            set { this.id = value; }
        }
        public string GroupDescription
        {
            get { return this.groupDesc; }
            set { this.groupDesc = value; }
        }
        /// <summary>
        /// Returns null until the first AddContact call. The setter stores the given list reference
        /// itself, so later changes to that list show up in this group.
        /// </summary>
        public List<IContact> Contacts
        {
            get { return this.contacts; }
            set { this.contacts = value; }
        }
        #endregion

        #region public methods
        /// <summary>
        /// Creates the list on first use. Duplicate and null entries are appended without any
        /// check.
        /// </summary>
        public void AddContact(IContact contact)
        {
            if (this.contacts == null)
            {
                this.contacts = new List<IContact>();
            }
            this.contacts.Add(contact);
        }
        /// <summary>
        /// Matches only entries of the same concrete kind with an equal ID, so searching for a
        /// Contact with ID 5 skips a ContactGroup with ID 5. The loop never stops early, so with
        /// duplicate IDs the last match wins. Null is returned when the list is null or empty, or
        /// when nothing matches.
        /// </summary>
        public IContact GetContact(IContact contact)
        {
            IContact tmpContact = null;
            
            if (this.contacts != null)
            {
                if (this.contacts.Count > 0)
                {
                    for (int i = 0; i < this.contacts.Count; i++)
                    {
                        IContact tmp = this.contacts[i];
                        if (tmp is Contact && contact is Contact)
                        {
                            if (tmp.ID == contact.ID)
                            {
                                tmpContact = tmp;
                            }
                        }
                        else if (tmp is ContactGroup && contact is ContactGroup)
                        {
                            if (tmp.ID == contact.ID)
                            {
                                tmpContact = tmp;
                            }
                        }
                    }
                }
            }
            return tmpContact;
        }
        #endregion

        #region Implementation for IContact
        /// <summary>
        /// Supplies the IContact display name from GroupName.
        /// </summary>
        public string DisplayName
        {
            get { return GroupName; }
        }
        #endregion
    }
}
