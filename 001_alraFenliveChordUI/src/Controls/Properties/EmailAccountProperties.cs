/*
 * Loads the stored SMTP account into the page's boxes when the page loads, marks the page dirty as
 * the user edits, and writes the boxes back to the store on save. PopulateControl turns
 * processEvents off while it fills the boxes, so filling them raises no edit notice, and turns it
 * back on at the end; Setting_Changed and the IsDirty setter both check that flag. SaveSettings
 * copies every box into the held SmtpConfig and passes it to Common.songData. On success it keeps
 * the returned copy and clears the dirty flag.
 */
using System;
using System.Windows.Forms;

using alraFen.liveChord.liveLib.Classes;
using alraFen.liveChord.liveLib.Data;

namespace alraFen.liveChord.UI.Controls.Properties
{
    /// <summary>
    /// Settings page for the SMTP account that agendas are e-mailed through.
    /// </summary>
    public partial class EmailAccountProperties : UserControl, IPropertyEditor
    {
        /// <summary>
        /// False while the boxes are being filled in code, so those changes neither mark the page
        /// dirty nor notify the owner.
        /// </summary>
        bool processEvents;
        private bool isDirty;
        private SmtpConfig smtpConfig;

        # region IPropertyEditor Members
        public event PropertyEditedDelegate PropertyEdited;

        public string PropertyName
        {
            get { return "eMail Account"; }
        }

        public bool IsDirty
        {
            get { return isDirty; }
            set
            {
                isDirty = value;
                // Only setting the flag to true notifies the owner, and it does so on every such
                // set, even when the page is already dirty; clearing the flag, as after a save,
                // raises nothing.
                if (isDirty && processEvents && PropertyEdited != null)
                {
                    PropertyEdited(this, new PropertyEditedEventArgs(PropertyName, Category));
                }
            }
        }

        public string Category
        {
            get
            {
                // The last namespace segment, "Properties", as for the other editors.
                Type typ = this.GetType();
                // If the namespace held no dot, LastIndexOf would give -1, start would be 0, and
                // the whole namespace would be returned.
                int start = typ.Namespace.LastIndexOf('.') + 1;
                return typ.Namespace.Substring(start);
            }
        }

        public bool SaveSettings()
        {
            // Stays false unless the store reports Success, so both failure paths below return
            // false to the caller.
            bool rv = false;

            // Nothing was shown or changed, so there is nothing to write.
            if (smtpConfig == null || !IsDirty)
            {
                return true;
            }

            // The text boxes are trimmed, but the password is copied as typed, so leading or
            // trailing spaces stay part of it.
            smtpConfig.Host = tbHost.Text.Trim();
            // NumericUpDown.Value is a decimal; the cast to int drops any fraction.
            smtpConfig.Port = (int)nudPort.Value;
            smtpConfig.UserID = tbUserID.Text.Trim();
            smtpConfig.PassWord = tbPassWord.Text;
            smtpConfig.FromEmailAddress = tbFromEmailAddress.Text.Trim();
            smtpConfig.DisplayName = tbDisplayName.Text.Trim();
            smtpConfig.UseSSL = cbUseSSL.Checked;

            try
            {
                DB_Result result = Common.songData.SaveSMTPConfiguration(smtpConfig);

                if (result != null && result.Status == DBCommandStatus.Success)
                {
                    // The stored copy carries the account ID a first save was given.
                    if (result.HasResults && result.Results[0] is SmtpConfig)
                    {
                        smtpConfig = (SmtpConfig)result.Results[0];
                    }

                    rv = true;
                    IsDirty = false;
                }
                else
                {
                    // A null result has no Comments to show, so a fixed message is used instead.
                    MessageBox.Show(result != null ? result.Comments : "Failed to save the eMail account settings.",
                                    "eMail Account", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception e)
            {
                // The exception is logged and reported here rather than thrown, and rv stays
                // false.
                Logger.WriteToLog(e);
                MessageBox.Show("An error occurred while saving the eMail account settings." + Environment.NewLine +
                                "More information may be available in the application log located at: " + Environment.NewLine +
                                Common.logFile + ".", "eMail Account", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return rv;
        }

        public void SelectAttribute(string attribute)
        {
            // With searchAllChildren set to true, Find matches nested controls by their Name, so
            // the attribute must be a control name such as "tbHost"; with no match, nothing
            // happens.
            Control[] found = this.Controls.Find(attribute, true);
            if (found.Length > 0)
            {
                found[0].Select();
            }
        }
        #endregion

        public EmailAccountProperties()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the first stored account, or an empty one that the first save inserts.
        /// </summary>
        private void PopulateControl()
        {
            processEvents = false;

            smtpConfig = null;
            DB_Result result = Common.songData.GetSMTPConfig();
            if (result != null && result.Status == DBCommandStatus.Success && result.HasResults)
            {
                smtpConfig = result.Results[0] as SmtpConfig;
            }

            if (smtpConfig == null)
            {
                smtpConfig = new SmtpConfig();
                smtpConfig.AccountID = -1;
                // A new account starts on port 25, the standard SMTP port.
                smtpConfig.Port = 25;
            }

            tbHost.Text = smtpConfig.Host;
            // A port outside the box's range, such as -1 for none, shows the SMTP default.
            nudPort.Value = smtpConfig.Port >= nudPort.Minimum && smtpConfig.Port <= nudPort.Maximum ? smtpConfig.Port : 25;
            tbUserID.Text = smtpConfig.UserID;
            tbPassWord.Text = smtpConfig.PassWord;
            tbFromEmailAddress.Text = smtpConfig.FromEmailAddress;
            tbDisplayName.Text = smtpConfig.DisplayName;
            cbUseSSL.Checked = smtpConfig.UseSSL;

            IsDirty = false;

            // Turned on only after every box has been set, so from here on only user edits mark
            // the page dirty.
            processEvents = true;
        }

        # region Event Handlers

        private void EmailAccountProperties_Load(object sender, EventArgs e)
        {
            PopulateControl();
        }

        private void Setting_Changed(object sender, EventArgs e)
        {
            // Skips the change events that PopulateControl triggers while it fills the boxes.
            if (processEvents)
            {
                IsDirty = true;
            }
        }
        #endregion
    }
}
