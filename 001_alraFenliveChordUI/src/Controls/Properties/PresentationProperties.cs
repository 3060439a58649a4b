/*
 * Lets the user edit the song display font and five display colours, previews them live, and saves
 * them as configuration items. PopulateControl loads the current values from Common into the
 * editors with event handling switched off. Each editor's change handler then redraws the preview
 * through CreatePreview and sets IsDirty, which raises PropertyEdited. SaveSettings writes each
 * value to songData and copies it back into Common only when its write succeeds. The Default
 * button writes the Common default values to the store and then puts them into the editors.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using alraFen.liveChord.liveLib.Data;
using alraFen.liveChord.liveLib.Classes;

namespace alraFen.liveChord.UI.Controls.Properties
{
    public partial class PresentationProperties : UserControl, IPropertyEditor
    {
        /// <summary>
        /// Gate for all change handlers and for the PropertyEdited event; while false, programmatic
        /// edits neither redraw the preview nor mark the control dirty.
        /// </summary>
        bool processEvents = false;
        bool isDirty = false;
        /// <summary>
        /// Set by the constructor, so it refers to the most recently constructed instance.
        /// </summary>
        static PresentationProperties instance;


        public PresentationProperties()
        {
            InitializeComponent();
            // Runs after InitializeComponent so the designer-created editors exist and their
            // change handlers are already wired; PopulateControl turns processEvents off to keep
            // those handlers from firing during loading.
            PopulateControl();
            instance = this;
        }

        private void PopulateControl()
        {
            processEvents = false;
            // The font list is filled only while empty, so calling this again does not duplicate
            // entries.
            if (cbFonts.Properties.Items.Count == 0)
            {
                foreach (SystemFont f in Common.SongFonts)
                {
                    this.cbFonts.Properties.Items.Add(f);
                }
            }
            ceBackgroundColor.Color = Common.LyricBackgroundColor;
            ceChordColor.Color = Common.ChordColor;
            ceLyricColor.Color = Common.LyricColor;
            ceSectionColor.Color = Common.SectionColor;
            ceStaffColor.Color = Common.StaffColor;
            SetSelectedFont(Common.SongFont);
            CreatePreview();

            // processEvents is still false here, so clearing the flag raises no PropertyEdited
            // event.
            this.IsDirty = false;
            processEvents = true;
        }
        /// <summary>
        /// Selects the item whose SystemName equals fontName, comparing with case-sensitive ordinal
        /// equality; a null or empty name, or an empty list, leaves the current selection
        /// untouched.
        /// </summary>
        private void SetSelectedFont(string fontName)
        {
            if (string.IsNullOrEmpty(fontName))
                return;
            if (cbFonts.Properties.Items == null || cbFonts.Properties.Items.Count < 1)
                return;
            // Index 0 is selected before the search, so a name with no match ends up selecting the
            // first font rather than keeping the previous one; for example, "Arial" selects
            // whichever item has SystemName "Arial", or item 0 if none does.
            cbFonts.SelectedIndex = 0;
            for (int i = 0; i < cbFonts.Properties.Items.Count; i++)
            {
                SystemFont f = cbFonts.Properties.Items[i] as SystemFont;
                if (f != null && fontName == f.SystemName)
                {
                    cbFonts.SelectedIndex = i;
                    return;
                }
            }
        }

        private bool ValidateForm()
        {
            bool returnVal = true;

            return returnVal;
        }

        /// <summary>
        /// Copies the editors' current state onto the sample labels and the preview panel; every
        /// handler and PopulateControl call it, so the preview always reflects unsaved edits.
        /// </summary>
        private void CreatePreview()
        {
            Font f = new Font(Common.DefaultSongFont, 12F, FontStyle.Regular, GraphicsUnit.Point);
            SystemFont selectedFont = this.cbFonts.SelectedItem as SystemFont;
            // All four samples are set to the same 12-point regular size, which replaces the mixed
            // designer sizes; with nothing selected, the labels keep their existing fonts.
            if (selectedFont != null)
            {
                f = new Font(selectedFont.SystemName, 12F, FontStyle.Regular, GraphicsUnit.Point);
                lblChordSample.Font = f;
                lblLyricSample.Font = f;
                lblSection.Font = f;
                lblStaffSample.Font = f;
            }

            // Colours are applied whether or not a font is selected.
            lblChordSample.ForeColor = ceChordColor.Color;
            lblLyricSample.ForeColor = ceLyricColor.Color;
            lblSection.ForeColor = ceSectionColor.Color;
            lblStaffSample.ForeColor = ceStaffColor.Color;
            pnlPreview.BackColor = ceBackgroundColor.Color;
        }
        #region IPropertyiEditor methods
        public event PropertyEditedDelegate PropertyEdited;
        public string PropertyName
        {
            get { return "Presentation"; }
        }
        /// <summary>
        /// Assigning true raises PropertyEdited on every assignment, not only on a change from
        /// false, so each edit notifies listeners again; assigning false never raises it.
        /// </summary>
        public bool IsDirty
        {
            get { return isDirty; }
            set
            {
                isDirty = value;
                if (isDirty && this.processEvents && PropertyEdited != null)
                    PropertyEdited(this, new PropertyEditedEventArgs(this.PropertyName, this.Category));
            }
        }
        /// <summary>
        /// The last segment of this type's namespace: "alraFen.liveChord.UI.Controls.Properties"
        /// gives "Properties". With no dot, LastIndexOf returns -1, so start is 0 and the whole
        /// namespace is returned.
        /// </summary>
        public string Category
        {
            get
            {
                Type t = this.GetType();
                int start = t.Namespace.LastIndexOf('.') + 1;
                int length = t.Namespace.Length - start;
                return t.Namespace.Substring(start, length);
            }
        }
        /// <summary>
        /// Each of the six items is written independently, so one failed write does not stop the
        /// rest, and the Common value is updated only for writes that succeeded. Returns true only
        /// when no write reported an error.
        /// </summary>
        public bool SaveSettings()
        {
            bool returnVal = true;
            DB_Result dbResult = null;
            string errMessage = "";

            // Colours are stored as the decimal string of the signed ARGB integer; for example,
            // opaque FromArgb(53, 57, 66) is 0xFF353942, which is stored as "-13289150".
            dbResult = Common.songData.UpdateConfigItem("LyricBackgroundColor", this.ceBackgroundColor.Color.ToArgb().ToString());
            if (DB_Result.ValidateResult(dbResult) > 0)
                Common.LyricBackgroundColor = this.ceBackgroundColor.Color;
            else
                errMessage += DB_Result.GetErrorMessage(dbResult) + Environment.NewLine;

            dbResult = Common.songData.UpdateConfigItem("LyricColor", this.ceLyricColor.Color.ToArgb().ToString());
            if (DB_Result.ValidateResult(dbResult) > 0)
                Common.LyricColor = this.ceLyricColor.Color;
            else
                errMessage += DB_Result.GetErrorMessage(dbResult) + Environment.NewLine;

            dbResult = Common.songData.UpdateConfigItem("SectionColor", this.ceSectionColor.Color.ToArgb().ToString());
            if (DB_Result.ValidateResult(dbResult) > 0)
                Common.SectionColor = this.ceSectionColor.Color;
            else
                errMessage += DB_Result.GetErrorMessage(dbResult) + Environment.NewLine;

            dbResult = Common.songData.UpdateConfigItem("StaffColor", this.ceStaffColor.Color.ToArgb().ToString());
            if (DB_Result.ValidateResult(dbResult) > 0)
                Common.StaffColor = this.ceStaffColor.Color;
            else
                errMessage += DB_Result.GetErrorMessage(dbResult) + Environment.NewLine;

            dbResult = Common.songData.UpdateConfigItem("ChordColor", this.ceChordColor.Color.ToArgb().ToString());
            if (DB_Result.ValidateResult(dbResult) > 0)
                Common.ChordColor = this.ceChordColor.Color;
            else
                errMessage += DB_Result.GetErrorMessage(dbResult) + Environment.NewLine;

            // With no font selected, the font item is not written at all, and its absence does not
            // count as an error.
            SystemFont f = this.cbFonts.SelectedItem as SystemFont;
            if (f != null)
            {
                dbResult = Common.songData.UpdateConfigItem("SongFont", f.SystemName);
                if (DB_Result.ValidateResult(dbResult) > 0)
                    Common.SongFont = f.SystemName;
                else
                    errMessage += DB_Result.GetErrorMessage(dbResult) + Environment.NewLine;
            }

            // Dirty is cleared only on full success; after any failure, IsDirty stays true so the
            // editor still counts as unsaved.
            if (string.IsNullOrEmpty(errMessage))
            {
                returnVal = true;
                IsDirty = false;
            }
            else
            {
                returnVal = false;
                alraFen.liveChord.liveLib.Classes.Logger.WriteToLog(errMessage);
                MessageBox.Show("Failed to save one or more Presentation properties." + Environment.NewLine
                    + "Refer to the log file located at " + Common.logFile + Environment.NewLine
                    + "for more information."
                    , "Update Presentation", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return returnVal;
        }

        public void SelectAttribute(string attribute)
        {
        }
        #endregion

        #region User interface events
        private void PresentationProperties_Load(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Each of the six change handlers follows this pattern: redraw the preview and mark the
        /// control dirty, but only once PopulateControl has finished.
        /// </summary>
        private void ceLyricColor_EditValueChanged(object sender, EventArgs e)
        {
            if (processEvents)
            {
                CreatePreview();
                IsDirty = true;
            }
        }

        private void ceBackgroundColor_EditValueChanged(object sender, EventArgs e)
        {
            if (processEvents)
            {
                CreatePreview();
                IsDirty = true;
            }
        }

        private void ceChordColor_EditValueChanged(object sender, EventArgs e)
        {
            if (processEvents)
            {
                CreatePreview();
                IsDirty = true;
            }
        }

        /// <summary>
        /// Asks for confirmation, then writes all six default values before checking any result.
        /// Each editor is reset only when its own write succeeded; the failures' error texts are
        /// collected into one message box.
        /// </summary>
        private void btnDefaults_Click(object sender, EventArgs e)
        {
            string message = "";
            if (MessageBox.Show("Restore system defaults?", "Restore defaults", MessageBoxButtons.YesNo,
                MessageBoxIcon.Question) == DialogResult.Yes)
            {

                DB_Result result1 = Common.songData.UpdateConfigItem("ChordColor", Common.DefaultChordColor.ToArgb().ToString());
                DB_Result result2 = Common.songData.UpdateConfigItem("LyricColor", Common.DefaultLyricColor.ToArgb().ToString());
                DB_Result result3 = Common.songData.UpdateConfigItem("StaffColor", Common.DefaultStaffColor.ToArgb().ToString());
                DB_Result result4 = Common.songData.UpdateConfigItem("LyricBackgroundColor", Common.DefaultLyricBackgroundColor.ToArgb().ToString());
                // The font default is stored as a name rather than an ARGB string, matching how
                // SaveSettings stores SongFont.
                DB_Result result5 = Common.songData.UpdateConfigItem("SongFont", Common.DefaultSongFont);
                DB_Result result6 = Common.songData.UpdateConfigItem("SectionColor", Common.DefaultSectionColor.ToArgb().ToString());
                if (DB_Result.ValidateResult(result1) > 0)
                    ceChordColor.Color = Common.DefaultChordColor;
                else
                    message += DB_Result.GetErrorMessage(result1);

                if (DB_Result.ValidateResult(result2) > 0)
                    ceLyricColor.Color = Common.DefaultLyricColor;
                else
                    message += DB_Result.GetErrorMessage(result2);

                if (DB_Result.ValidateResult(result4) > 0)
                    ceBackgroundColor.Color = Common.DefaultLyricBackgroundColor;
                else
                    message += DB_Result.GetErrorMessage(result4);

                // The font is reset through SetSelectedFont, so if the default name is not in the
                // list, the first font is selected.
                if (DB_Result.ValidateResult(result5) > 0)
                    SetSelectedFont(Common.DefaultSongFont);
                else
                    message += DB_Result.GetErrorMessage(result5);

                if (DB_Result.ValidateResult(result3) > 0)
                    ceStaffColor.Color = Common.DefaultStaffColor;
                else
                    message += DB_Result.GetErrorMessage(result3);

                if (DB_Result.ValidateResult(result6) > 0)
                    ceSectionColor.Color = Common.DefaultSectionColor;
                else
                    message += DB_Result.GetErrorMessage(result6);

                if (!string.IsNullOrEmpty(message))
                    MessageBox.Show("Failed to restore default values."
                        + Environment.NewLine + message, "Restore defaults", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Uses SelectedIndexChanged rather than EditValueChanged, so the font only counts as
        /// changed when a list item is chosen.
        /// </summary>
        private void cbFonts_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (processEvents)
            {
                CreatePreview();
                IsDirty = true;
            }
        }

        private void ceStaffColor_EditValueChanged(object sender, EventArgs e)
        {
            if (processEvents)
            {
                CreatePreview();
                IsDirty = true;
            }
        }

        private void ceSectionColor_EditValueChanged(object sender, EventArgs e)
        {
            if (processEvents)
            {
                CreatePreview();
                IsDirty = true;
            }
        }
        #endregion

    }
}
