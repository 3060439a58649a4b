/*
 * Holds one contact's name, email, postal address, two phone numbers, birthday, comments and an
 * IncludeChords flag in private fields behind plain get/set properties that do no validation. Two
 * read-only properties join first and last name in either order. The IContact interface below
 * exposes only ID and DisplayName, so code typed against it sees just those two members.
 */
using System;

namespace alraFen.liveChord.liveLib.Classes
{
    public class Contact : IContact
    {

        private int id;
        private String emailAddress;
        private String lastName;
        private String firstName;
        private String address1;
        private String address2;
        private String address3;
        private String city;
        private String state_cd;
        private String postal_cd;
        private String country_cd;
        private String phone_1;
        private String phone_2;
        private String comments;
        private Boolean includeChords;
        /// <summary>
        /// DateTime.MinValue is also DateTime's default value, so a contact whose birthday is never
        /// set reports this value, never null.
        /// </summary>
        private DateTime birthday = DateTime.MinValue;

        public Contact()
        { }

        /// <summary>
        /// Sets only these three fields; every other string stays null, ID stays 0 and
        /// IncludeChords stays false.
        /// </summary>
        public Contact(String emailAddress, String lastName, String firstName)
        {
            this.emailAddress = emailAddress;
            this.lastName = lastName;
            this.firstName = firstName;
        }

        public int ID
        {
            get { return id; }
            set { id = value; }
        }

        public String EmailAddress
        {
            get { return emailAddress; }
            set { emailAddress = value; }
        }

        public String LastName
        {
            get { return lastName; }
            set { lastName = value; }
        }

        public String FirstName
        {
            get { return firstName; }
            set { firstName = value; }
        }

        public String Address1
        {
            get { return address1; }
            set { address1 = value; }
        }

        public String Address2
        {
            get { return address2; }
            set { address2 = value; }
        }

        public String Address3
        {
            get { return address3; }
            set { address3 = value; }
        }

        public String City
        {
            get { return city; }
            set { city = value; }
        }

        public String StateCode
        {
            get { return state_cd; }
            set { state_cd = value; }
        }

        public String PostalCode
        {
            get { return postal_cd; }
            set { postal_cd = value; }
        }

        public String CountryCode
        {
            get { return country_cd; }
            set { country_cd = value; }
        }

        public String Phone1
        {
            get { return phone_1; }
            set { phone_1 = value; }
        }

        public String Phone2
        {
            get { return phone_2; }
            set { phone_2 = value; }
        }

        public DateTime BirthDay
        {
            get { return birthday; }
            set { birthday = value; }
        }

        public String Comments
        {
            get { return comments; }
            set { comments = value; }
        }

        /// <summary>
        /// Last name, a space, then first name: Smith and Ann give "Smith Ann". Concatenation turns
        /// a null part into an empty string, so a missing first name gives "Smith " with a trailing
        /// space.
        /// </summary>
        public String FullNameReverse
        {
            get { return lastName + " " + firstName; }

        }

        public Boolean IncludeChords
        {
            get { return includeChords; }
            set { includeChords = value; }
        }

        /// <summary>
        /// First name, a space, then last name, so Ann and Smith give "Ann Smith"; the space is
        /// kept even when either part is null.
        /// </summary>
        public string DisplayName
        {
            get { return firstName + " " + lastName; }
        }
    }
    /// <summary>
    /// Contact implements both members: ID is read-write and DisplayName is read-only.
    /// </summary>
    public interface IContact
    {
        int ID { get; set; }
        string DisplayName { get; }
    }
}
