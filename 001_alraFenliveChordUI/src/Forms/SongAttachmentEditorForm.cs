/*
 * Collects a new song attachment from a name, type, format and file path. The constructor binds
 * the type and format combo boxes to the lists in `Common.songData` and preselects a default type.
 * OK runs `validateForm` and sets `DialogResult` only when every check passes. A caller that gets
 * OK then reads `getSongAttachment`, which builds the attachment from the current control values.
 * The browse button limits the choice to MP3 files, starting in `Common.MediaFolder`.
 */
namespace alraFen.liveChord.UI.Forms
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using alraFen.liveChord.liveLib.Classes;

    public partial class SongAttachmentEditorForm : Form
    {
        public SongAttachmentEditorForm()
        {
            InitializeComponent();

            // Attachment Type
            List<SongAttachmentType> songAttachmentType = Common.songData.SongAttachmentTypes;

            // When the list is empty the combo stays unbound, `SelectedItem` remains null, and
            // `validateForm` refuses OK.
            if (songAttachmentType.Count > 0)
            {
                cbAttachmentType.DataSource = songAttachmentType;
                cbAttachmentType.DisplayMember = "AttachmentTypeName";
                cbAttachmentType.ValueMember = "AttachmentTypeID";

                // Index 0 is the fallback when no item matches the default type; setting it raises
                // `SelectedIndexChanged`, whose handler does nothing.
                cbAttachmentType.SelectedIndex = 0;
                for (int i = 0; i < cbAttachmentType.Items.Count; i++)
                {
                    // This compares each item's `ToString()` result, not its `AttachmentTypeName`
                    // display text, against `Common.DefaultSongAttachmentType`, and the first
                    // match wins.
                    string attType = cbAttachmentType.Items[i].ToString();
                    if (attType == Common.DefaultSongAttachmentType)
                    {
                        cbAttachmentType.SelectedIndex = i;
                        break;
                    }
                }
            }

            // Attachment Format
            List<SongAttachmentFormat> songAttachmentFormats = Common.songData.SongAttachmentFormats;

            if (songAttachmentFormats.Count > 0)
            {
                this.cbAttachmentFormat.DataSource = songAttachmentFormats;
                this.cbAttachmentFormat.DisplayMember = "AttachmentFormatName";
                this.cbAttachmentFormat.ValueMember = "AttachmentFormatID";

                // The format always starts at the first entry; there is no default lookup as there
                // is for the type.
                this.cbAttachmentFormat.SelectedIndex = 0;
            }

            this.radTitleBar1.Caption = "Attachment Editor";
            this.radTitleBar1.ForeColor = Color.Silver;
            this.radTitleBar1.TitleBarElement.ForeColor = Color.Silver;
            this.radTitleBar1.TitleBarElement.CloseButton.ForeColor = Color.Silver;
        }

        /// <summary>
        /// Checks run in order and only the first failing check shows its message, so a user with
        /// an empty name and no file sees only the name prompt. `File.Exists` also returns false
        /// for a malformed path.
        /// </summary>
        private bool validateForm()
        {
            bool valid = false;

            if (cbAttachmentType.SelectedItem == null)
            {
                MessageBox.Show("Please select an attachment type.");
            }
            else if (cbAttachmentFormat.SelectedItem == null)
            {
                MessageBox.Show("Please select an attachment format.");
            }
            else if (string.IsNullOrEmpty(tbAttachmentTypeName.Text))
            {
                MessageBox.Show("Please enter a name for this attachment.");
            }
            else if (string.IsNullOrEmpty(tbAttachmentTypeFile.Text))
            {
                MessageBox.Show("Please select a file for this attachment.");
            }
            else if (!File.Exists(tbAttachmentTypeFile.Text))
            {
                MessageBox.Show("The file you specified does not exist.");
            }
            else
            {
                valid = true;
            }

            return valid;
        }

        #region Public Methods
        /// <summary>
        /// Does no validation itself, so it is meant to be read after OK succeeds. A null selection
        /// leaves that property unset, and `AttachmentID` is set to -1 because this form has no
        /// stored ID to give.
        /// </summary>
        public SongAttachment getSongAttachment()
        {
            SongAttachment sa = new SongAttachment();

            sa.AttachmentName = tbAttachmentTypeName.Text;

            if (cbAttachmentType.SelectedItem != null)
            {
                sa.AttachmentType
                    = (SongAttachmentType)cbAttachmentType.SelectedItem;
            }

            if (cbAttachmentFormat.SelectedItem != null)
            {
                sa.AttachmentFormat
                    = (SongAttachmentFormat)cbAttachmentFormat.SelectedItem;
            }

            sa.FileName = tbAttachmentTypeFile.Text;
            sa.AttachmentID = -1;

            return sa;
        }
        #endregion

        #region Windows Controls Events
        private void btnOK_Click(object sender, EventArgs e)
        {
            // When validation fails, `DialogResult` stays unset and the dialog remains open for
            // correction.
            if (validateForm())
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void cbAttachmentType_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The dialog settings are reset on each click, and clearing `FileName` stops the previous
        /// pick from being preselected. Cancelling leaves the text box unchanged.
        /// </summary>
        private void btnOpenFile_Click(object sender, EventArgs e)
        {
            openFileDialog1.Filter = "MP3 Files|*.mp3";
            openFileDialog1.InitialDirectory = Common.MediaFolder;
            openFileDialog1.DefaultExt = "mp3";
            openFileDialog1.FileName = "";

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                tbAttachmentTypeFile.Text = openFileDialog1.FileName;
            }
        }
        #endregion
    }
}
