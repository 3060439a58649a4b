/*
 * Runs the main window of a chord-chart program: it lists the library, shows one song at a time
 * and mirrors that song, its set list and messages onto one window per extra display. Two fields
 * hold the shared state, currSong and currSongSet, and most paths end in ShowSong. ShowSong
 * redraws the chart, resets the master metronome and the media player's attachments, then passes
 * the same Song object to every SecondaryForm. Saving goes through Common.songData, and import
 * runs on bgwImport before AddImportedSong stores and opens the result. The constructor sets
 * Common.MainForm before it creates the extra windows, and it ends in CloseSong, so the window
 * starts with no song open.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using alraFen.liveChord.Classes;
using alraFen.liveChord.liveLib.Classes;
using alraFen.liveChord.liveLib.Classes.IO;
using alraFen.liveChord.liveLib.Classes.Plugins;
using alraFen.liveChord.liveLib.Classes.Presentation;
using alraFen.liveChord.liveLib.Data;
using alraFen.liveChord.liveLib.UI.Forms;
using alraFen.liveChord.UI.Controls;
using media_player.Events;

namespace alraFen.liveChord.UI.Forms
{
    /// <summary>
    /// The main window: the song library, the open song and set list, the media player and the
    /// master metronome, one SecondaryForm per extra display, and the menus that open the other
    /// parts.
    /// </summary>
    public partial class MainForm : Form, ILiveChordForm, IPluginHost
    {
        /// <summary>
        /// The open song, or null after CloseSong; font, key, export and attachment actions do
        /// nothing without it.
        /// </summary>
        private Song currSong;
        /// <summary>
        /// The open set list, or null; when set, font changes are saved against this set's copy of
        /// the song.
        /// </summary>
        private SongSet currSongSet;
        /// <summary>
        /// One window per non-primary display, filled once in the constructor; ShowSong, CloseSong,
        /// set-list changes, messages and closing are all passed on to each of them.
        /// </summary>
        private List<SecondaryForm> secondaryForms = new List<SecondaryForm>();

        public MainForm()
        {
            this.InitializeComponent();

            // This metronome is the master; the extra displays' metronomes are registered with it
            // through AddSecondaryMetronome.
            this.metronome1.IsMaster = true;
            // Links the player to the track bar so that the bar follows playback.
            this.mediaControler1.MediaTracker = this.mediaTrackBar1;
            this.mediaControler1.SetStartVolume += new MediaControler.SetStartVolumeDelegate(this.mediaControler1_SetStartVolume);
            this.mediaControler1.AfterVolumeChanged += new MediaControler.AfterVolumeChangedDelegate(this.mediaControler1_AfterVolumeChanged);
            this.songList1.SongItemClicked += new SongList.SongItemDelegate(this.songList1_SongItemClicked);

            // Each key item's text is the key that mnuKeyItem_Click passes to SetSongKey.
            AddKeyItems(this.mnuKey, this.mnuKeyItem_Click);

            // The extra displays add their metronomes to this window's as they are made.
            Common.MainForm = this;
            // Only non-primary displays get a SecondaryForm; the primary one is described by this
            // window's Display property.
            foreach (Display display in Common.htDisplays.Values)
            {
                if (!display.Primary)
                {
                    SecondaryForm secondaryForm = new SecondaryForm(display);
                    this.secondaryForms.Add(secondaryForm);
                    secondaryForm.Show();
                }
            }

            // Builds the message, set-list, library and plugin menus, in that order, before
            // CloseSong clears the song area.
            this.RefreshQuickMessages();
            this.LoadSongSets();
            // An empty search adds no filter, so the list starts with every song.
            this.SearchLibrary("");
            this.LoadPlugins();
            this.CloseSong();
        }

        /// <summary>
        /// Fills a key menu with the keys of Common.Scales and "NN", the Nashville numbers.
        /// </summary>
        public static void AddKeyItems(ToolStripMenuItem keyMenu, EventHandler click)
        {
            foreach (Scale scale in Common.Scales)
            {
                // Scales whose key has index -1 get no item, so the menu holds only real keys.
                if (scale.Key.KeyIndex != -1)
                {
                    keyMenu.DropDownItems.Add(scale.Key.KeyName, null, click);
                }
            }
            keyMenu.DropDownItems.Add("NN", null, click);
        }

        #region ILiveChordForm

        public Display Display
        {
            // Falls back to the primary screen while no primary display is stored; the setter
            // writes to Common, so other code sees the same value.
            get { return Common.PrimaryDisplay ?? Common.GetPrimaryScreen(); }
            set { Common.PrimaryDisplay = value; }
        }

        /// <summary>
        /// Shows the message on every extra display.
        /// </summary>
        public void ShowMessage(string message)
        {
            foreach (SecondaryForm secondaryForm in this.secondaryForms)
            {
                secondaryForm.ShowMessage(message);
            }
        }

        public void RefreshQuickMessages()
        {
            // Cleared first, so calling this again rebuilds the menu without duplicating items.
            this.mnuMessages.DropDownItems.Clear();

            // Ordered by number: messages numbered 3, 1 and 2 appear as "1. …", "2. …", "3. …".
            foreach (QuickMessage message in Common.QuickMessages.Values.Cast<QuickMessage>().OrderBy(m => m.MessageNumber))
            {
                ToolStripMenuItem item = (ToolStripMenuItem)this.mnuMessages.DropDownItems.Add(message.MessageNumber + ". " + message.Message, null, this.mnuMessageItem_Click);
                // The Tag carries the message to the click handler and to the DropDownClosed
                // handler.
                item.Tag = message;

                // The slot's text is typed here; it is saved when the menu closes (Enter closes it).
                ToolStripTextBox text = new ToolStripTextBox();
                text.Text = message.Message;
                text.KeyDown += new KeyEventHandler(this.mnuMessageText_KeyDown);
                // The text box is the only sub-item, and mnuMessageItem_DropDownClosed reads it
                // back at index 0.
                item.DropDownItems.Add(text);
                item.DropDownClosed += new EventHandler(this.mnuMessageItem_DropDownClosed);
            }
        }

        #endregion

        #region IPluginHost

        public List<Song> SearchSongs()
        {
            // An empty parameter list is the same query SearchLibrary runs for an empty search, so
            // every song the data layer returns is handed to the plugin.
            return Common.songData.SearchSongs(new List<SongSearchParameter>(), null).Results.Cast<Song>().ToList();
        }

        public SongSet GetCurrentSetList()
        {
            return this.currSongSet;
        }

        public ConfigItem GetConfigurationItem(string configKey)
        {
            DB_Result result = Common.songData.GetConfigItem(configKey);
            // ValidateResult above zero counts as found, and the first result is taken; otherwise
            // the result is null.
            return DB_Result.ValidateResult(result) > 0 ? result.Results[0] as ConfigItem : null;
        }

        public ConfigItem UpdateConfigurationItem(string configKey, string configValue)
        {
            DB_Result result = Common.songData.UpdateConfigItem(configKey, configValue);
            // If the update returns no item, the key is read back with GetConfigurationItem, so
            // the caller still gets the stored value when there is one.
            ConfigItem item = DB_Result.ValidateResult(result) > 0 ? result.Results[0] as ConfigItem : this.GetConfigurationItem(configKey);

            // Keeps the in-memory configuration in step with the database for code that reads
            // Common.Configuration.
            if (item != null && Common.Configuration != null)
            {
                Common.Configuration[configKey] = item;
            }

            return item;
        }

        #endregion

        #region Metronome

        public void AddSecondaryMetronome(Metronome metronome)
        {
            this.metronome1.AddSecondaryMetronome(metronome);
        }

        public void RemoveSecondaryMetronome(Metronome metronome)
        {
            this.metronome1.RemoveSecondaryMetronome(metronome);
        }

        #endregion

        #region Songs

        /// <summary>
        /// Lists the library's songs whose title contains the text.
        /// </summary>
        public void SearchLibrary(string titlePart)
        {
            List<SongSearchParameter> parameters = new List<SongSearchParameter>();
            // Null or empty text adds no parameter; "amaz" adds one Contains filter on the title.
            if (!String.IsNullOrEmpty(titlePart))
            {
                parameters.Add(new SongSearchParameter("Title", "TITLE", titlePart, SongSearchParameter.SearchType.Contains));
            }

            DB_Result result = Common.songData.SearchSongs(parameters, null);

            // BeginUpdate and EndUpdate let the list be cleared and refilled without a repaint for
            // each item.
            this.lbSongs.BeginUpdate();
            this.lbSongs.Items.Clear();
            // A failed or empty search leaves the list empty, because it was cleared above.
            if (DB_Result.ValidateResult(result) > 0)
            {
                foreach (Song song in result.Results)
                {
                    this.lbSongs.Items.Add(song);
                }
            }
            this.lbSongs.EndUpdate();
        }

        /// <summary>
        /// Brings the main window forward at the library's search box, to open a song.
        /// </summary>
        public void ShowSongLibrary()
        {
            this.Activate();
            this.txtSearch.Focus();
        }

        public Song CurrentSong
        {
            get { return this.currSong; }
        }

        /// <summary>
        /// Shows the song here and on every extra display.
        /// </summary>
        public void ShowSong(Song song)
        {
            // A null song changes nothing; AddImportedSong passes null when no song was stored.
            if (song == null)
            {
                return;
            }

            // Set first, because the handlers run during the later steps read currSong.
            this.currSong = song;

            this.lblTitle.Text = song.Title;
            this.copyrightPanel1.Copyright = song.Copyright;
            this.mnuKey.Text = "Key: " + song.TransposeKey;
            // The chart is drawn with this window's display setting for chords, so an extra
            // display can differ.
            this.songBrowser.DocumentText = Common.chordPro.ToHTML(song, this.Display.ShowChords);

            // Stops before the tempo and timing change, and restarts only if the song wants its
            // metronome on.
            this.metronome1.Stop();
            // A tempo of 0 or less uses the default tempo; a song at 96 runs at 96.
            this.metronome1.BeatsPerMinute = song.Tempo > 0 ? song.Tempo : Common.DefaultTempo;
            this.metronome1.Timing = song.Timing;
            this.mnuMetronome.Checked = song.MetronomeOn;
            if (song.MetronomeOn)
            {
                this.metronome1.Start();
            }

            // Cleared first, so the previous song's attachments are not kept.
            this.mediaControler1.clearAttachmentList();
            foreach (SongAttachment attachment in song.SongAttachments)
            {
                // Attachments are stored by file name only and played from the media folder.
                SongAttachmentItem item = new SongAttachmentItem(Path.Combine(Common.MediaFolder, attachment.FileName), attachment.AttachmentFormatAbbrv);
                item.AttachmentID = attachment.AttachmentID;
                item.SongID = song.SongID;
                item.AttachmentName = attachment.AttachmentName;
                item.StartVolume = attachment.StartVolume;
                item.Muted = attachment.Muted;
                this.mediaControler1.addAttachment(item);
            }
            // Selects the first attachment, which applies its start volume; an empty list selects nothing.
            this.mediaControler1.SelectAttachment(0);

            // Each extra display receives the same Song object, so a key set on any display
            // changes it here too.
            foreach (SecondaryForm secondaryForm in this.secondaryForms)
            {
                secondaryForm.SetSong(song);
            }
        }

        public void CloseSong()
        {
            this.currSong = null;
            this.lblTitle.Text = "";
            this.copyrightPanel1.Copyright = "";
            this.mnuKey.Text = "Key";
            // A black blank page replaces the chart, instead of an empty document.
            this.songBrowser.DocumentText = "<html><body bgcolor='black'></body></html>";
            this.metronome1.Stop();
            this.mnuMetronome.Checked = false;
            this.mediaControler1.clearAttachmentList();

            // SetSong(null) clears each extra display as well.
            foreach (SecondaryForm secondaryForm in this.secondaryForms)
            {
                secondaryForm.SetSong(null);
            }
        }

        /// <summary>
        /// Transposes the open song, to Nashville numbers with "NN", and saves the key on its
        /// alternate as SecondaryForm.SetSongKey does. The key shown here is checked, because an
        /// extra display may already have set this key on the shared song.
        /// </summary>
        public void SetSongKey(string theKey)
        {
            // The key shown is "Key: " plus the key, so "Key: G" with theKey "G" returns at once,
            // and so does the case with no open song.
            if (this.currSong == null || this.mnuKey.Text == "Key: " + theKey)
            {
                return;
            }

            this.currSong.TransposeKey = theKey;
            this.songList1.UpdateSong(this.currSong);
            // ShowSong draws the transposed chart and sets the menu to "Key: " plus theKey, which
            // is what the check above compares next time.
            this.ShowSong(this.currSong);

            // The key is saved on the song's current alternate; if it has none, the transposition
            // is only shown and is not saved.
            SongAlternate sa = this.currSong.GetSongAlternateByID(this.currSong.SongAlternateID);
            if (sa != null)
            {
                sa.SongKey = theKey;
                DB_Result dbResult = Common.songData.UpdateSongAlternate(sa);

                // A null result, a Failed status or zero rows affected all count as failure.
                if (dbResult == null || dbResult.Status == DBCommandStatus.Failed || dbResult.NumRecordsAffected < 1)
                {
                    MessageBox.Show("Failed to update the song." + Environment.NewLine
                                    + "For more information, refer to the application log at: " + Environment.NewLine
                                    + Common.logFile + ".",
                                    "liveChord", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void ChangeFontSize(bool increase)
        {
            if (this.currSong == null)
            {
                return;
            }

            if (increase) { this.currSong.IncreaseFont(); }
            else { this.currSong.DecreaseFont(); }

            // Only the chart is redrawn, so the metronome and the attachments keep running, as
            // ShowSong would reset them.
            this.songBrowser.DocumentText = Common.chordPro.ToHTML(this.currSong, this.Display.ShowChords);

            // With a set list open, the size is saved for the song within that set; otherwise it
            // is saved on the song itself.
            if (this.currSongSet != null) { Common.songData.UpdateSongSetSong(this.currSong, this.currSongSet.SongSetID); }
            else { Common.songData.UpdateSong(this.currSong); }
        }

        /// <summary>
        /// Adds an imported song to the library and opens it; a song read without a body takes
        /// the imported text.
        /// </summary>
        public Song AddImportedSong(IOResult result)
        {
            Song opened = null;

            // A null result gets a fixed message; an unsuccessful one shows its own Comments.
            if (result == null || !result.Successful)
            {
                MessageBox.Show(result == null ? "The import failed." : result.Comments, "Import", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return null;
            }

            // Results that are not songs are skipped; when several songs are stored, the last one
            // stored is opened, so if the third of three fails the second is shown.
            foreach (object item in result.Results)
            {
                Song song = item as Song;
                if (song == null)
                {
                    continue;
                }

                // A chart package's importer has already stored its songs.
                if (song.SongID > 0)
                {
                    opened = song;
                    continue;
                }

                // Only a song read without a body takes the importer's Result, and a Result that
                // is not a string leaves the body null.
                if (String.IsNullOrEmpty(song.Body))
                {
                    song.Body = result.Result as string;
                    // An .rtf file comes from the text importer as RTF markup: the song takes its text.
                    if (song.Body != null && song.Body.StartsWith(@"{\rtf"))
                    {
                        // The RichTextBox parses the markup and gives back its plain text; using
                        // disposes the control afterwards.
                        using (RichTextBox rtf = new RichTextBox())
                        {
                            rtf.Rtf = song.Body;
                            song.Body = rtf.Text;
                        }
                    }
                }

                DB_Result added = Common.songData.AddSong(song, true, false);
                if (DB_Result.ValidateResult(added) > 0)
                {
                    opened = added.Results[0] as Song;
                }
                else
                {
                    MessageBox.Show(DB_Result.GetErrorMessage(added), "Import", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            // The list is searched again with the current search text, so a new song shows up if
            // its title matches.
            this.SearchLibrary(this.txtSearch.Text);
            this.ShowSong(opened);
            return opened;
        }

        #endregion

        #region Set lists

        private void LoadSongSets()
        {
            // Cleared first, so reloading does not duplicate set lists.
            this.mnuOpenSetList.DropDownItems.Clear();

            DB_Result result = Common.songData.GetAllSongSets(null, null, Common.DBVersion);
            if (DB_Result.ValidateResult(result) > 0)
            {
                foreach (SongSet songSet in result.Results)
                {
                    ToolStripItem item = this.mnuOpenSetList.DropDownItems.Add(songSet.Title, null, this.mnuOpenSetListItem_Click);
                    // The Tag holds the set's ID as an int, which mnuOpenSetListItem_Click casts
                    // back.
                    item.Tag = songSet.SongSetID;
                }
            }
        }

        public SongSet CurrentSongSet
        {
            get { return this.currSongSet; }
        }

        public void OpenSongSet(int songSetID)
        {
            // A null result is passed on to the song list and to the extra displays as well, and
            // no song is then shown.
            this.currSongSet = Common.songData.GetSongSet(songSetID);
            this.songList1.Song_Set = this.currSongSet;

            foreach (SecondaryForm secondaryForm in this.secondaryForms)
            {
                secondaryForm.SetSongSet(this.currSongSet);
            }

            if (this.currSongSet != null && this.currSongSet.Songs.Count > 0)
            {
                // Runs only for a set with songs, and shows the song the list returns for
                // SetSelectedSong(1).
                this.ShowSong(this.songList1.SetSelectedSong(1));
            }
        }

        private void CloseSongSet()
        {
            // The song is closed first, so the extra displays get SetSong(null) before their own
            // CloseSongSet.
            this.CloseSong();
            this.currSongSet = null;
            this.songList1.Song_Set = null;

            foreach (SecondaryForm secondaryForm in this.secondaryForms)
            {
                secondaryForm.CloseSongSet();
            }
        }

        #endregion

        #region Plugins

        private void LoadPlugins()
        {
            Common.Plugins.FindPlugins(Common.PluginFolder);

            foreach (IPlugin plugin in Common.Plugins.AvailablePlugins)
            {
                // Host is set before Initialize, so Initialize can already call back into this
                // window.
                plugin.Host = this;
                plugin.Initialize();

                ToolStripItem item = this.mnuPlugins.DropDownItems.Add(plugin.Name, null, this.mnuPluginItem_Click);
                item.Tag = plugin;
                item.ToolTipText = plugin.Description;
            }

            // With no plugins the menu stays disabled.
            this.mnuPlugins.Enabled = Common.Plugins.AvailablePlugins.Count > 0;
        }

        #endregion

        #region Events

        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            this.SearchLibrary(this.txtSearch.Text);
        }

        private void lbSongs_DoubleClick(object sender, EventArgs e)
        {
            Song song = this.lbSongs.SelectedItem as Song;
            if (song != null)
            {
                // The song is read again by its ID, and that copy is shown, not the list's
                // search-result item.
                this.ShowSong(Common.songData.GetSong(song.SongID));
            }
        }

        private void songList1_SongItemClicked(object sender, EventArgs e, Song song)
        {
            this.ShowSong(song);
        }

        private void mnuKeyItem_Click(object sender, EventArgs e)
        {
            this.SetSongKey(((ToolStripItem)sender).Text);
        }

        private void mnuMessageItem_Click(object sender, EventArgs e)
        {
            this.ShowMessage(((QuickMessage)((ToolStripItem)sender).Tag).Message);
        }

        private void mnuMessageText_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Hiding the top menu closes the submenu as well, which raises DropDownClosed and
                // saves the text.
                this.mnuMessages.HideDropDown();
            }
        }

        private void mnuMessageItem_DropDownClosed(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            QuickMessage message = (QuickMessage)item.Tag;
            ToolStripTextBox text = (ToolStripTextBox)item.DropDownItems[0];
            // Unchanged text saves nothing.
            if (text.Text != message.Message)
            {
                message.Message = text.Text;
                Common.songData.UpdateQuickMessage(message);
                // The menu is rebuilt after it has finished closing.
                this.BeginInvoke(new MethodInvoker(Common.LoadQuickMessages));
            }
        }

        private void mnuOpenSetListItem_Click(object sender, EventArgs e)
        {
            this.OpenSongSet((int)((ToolStripItem)sender).Tag);
        }

        private void mnuPluginItem_Click(object sender, EventArgs e)
        {
            IPlugin plugin = (IPlugin)((ToolStripItem)sender).Tag;
            // A new host window is made on each click, around the plugin's one MainInterface
            // control.
            Form pluginForm = new Form();
            pluginForm.Text = plugin.Name;
            pluginForm.ClientSize = plugin.MainInterface.Size;
            plugin.MainInterface.Dock = DockStyle.Fill;
            pluginForm.Controls.Add(plugin.MainInterface);
            // The control is removed before the form closes, so it is not disposed with the form
            // and can be shown again by the next click.
            pluginForm.FormClosing += (s, args) => pluginForm.Controls.Remove(plugin.MainInterface);
            pluginForm.Show(this);
        }

        private void mnuNextSong_Click(object sender, EventArgs e)
        {
            // At either end of the list the result goes to ShowSong, which ignores null.
            this.ShowSong(this.songList1.IncrentSelectedSong());
        }

        private void mnuPreviousSong_Click(object sender, EventArgs e)
        {
            this.ShowSong(this.songList1.DecrementSelectedSong());
        }

        private void mnuCloseSetList_Click(object sender, EventArgs e)
        {
            this.CloseSongSet();
        }

        private void mnuMetronome_Click(object sender, EventArgs e)
        {
            // Only starts or stops the metronome; the song's MetronomeOn setting is not changed or
            // saved.
            this.mnuMetronome.Checked = !this.mnuMetronome.Checked;
            if (this.mnuMetronome.Checked) { this.metronome1.Start(); }
            else { this.metronome1.Stop(); }
        }

        private void mnuCloseSong_Click(object sender, EventArgs e)
        {
            this.CloseSong();
        }

        private void mnuLargerFont_Click(object sender, EventArgs e)
        {
            this.ChangeFontSize(true);
        }

        private void mnuSmallerFont_Click(object sender, EventArgs e)
        {
            this.ChangeFontSize(false);
        }

        private void mnuImport_Click(object sender, EventArgs e)
        {
            // Each importable format gives one filter entry, and the entries are joined with "|"
            // into one dialog filter.
            this.openFileDialog1.Filter = String.Join("|", Common.SupportedDocumentFormats.Where(f => f.CanImport).Select(f => f.Filter));
            // While an import is running, another file that is picked is ignored.
            if (this.openFileDialog1.ShowDialog(this) == DialogResult.OK && !this.bgwImport.IsBusy)
            {
                this.lblStatus.Text = "Importing " + Path.GetFileName(this.openFileDialog1.FileName) + "...";
                this.bgwImport.RunWorkerAsync(this.openFileDialog1.FileName);
            }
        }

        private void bgwImport_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread; the worker is passed along so that the importer can
            // report progress, and its UserState becomes the status text.
            e.Result = ImportHelper.Import((string)e.Argument, (BackgroundWorker)sender);
        }

        private void bgwImport_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            this.lblStatus.Text = Convert.ToString(e.UserState);
        }

        private void bgwImport_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.lblStatus.Text = "";
            // An exception from DoWork becomes an IOResult with the exception's message as
            // Comments, which AddImportedSong then shows.
            this.AddImportedSong(e.Error == null ? e.Result as IOResult : new IOResult { Comments = e.Error.Message });
        }

        private void mnuExport_Click(object sender, EventArgs e)
        {
            if (this.currSong == null)
            {
                MessageBox.Show("Open a song to export first.", "Export");
                return;
            }

            this.saveFileDialog1.Filter = String.Join("|", Common.SupportedDocumentFormats.Where(f => f.CanExport).Select(f => f.Filter));
            // The song's title is offered as the file name.
            this.saveFileDialog1.FileName = this.currSong.Title;
            if (this.saveFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                new ExportForm().ShowDialogExport(this.currSong, this.saveFileDialog1.FileName);
            }
        }

        private void mnuSendSetList_Click(object sender, EventArgs e)
        {
            if (this.currSongSet == null)
            {
                MessageBox.Show("Open a set list to send first.", "Send set list");
                return;
            }

            new SendAgendaForm(this.currSongSet).ShowDialog(this);
        }

        private void mnuTeamManager_Click(object sender, EventArgs e)
        {
            GlobalUtils.ShowAddressBookForm();
        }

        private void mnuOptions_Click(object sender, EventArgs e)
        {
            // The options form gets UpdateSong to call when its changes affect songs.
            GlobalUtils.ShowOptionsForm(null, null, new UpdateSongDelegate(this.UpdateSong));
        }

        /// <summary>
        /// Draws the song again after the settings changed; null means the open song.
        /// </summary>
        private void UpdateSong(Song song)
        {
            // Keywords are reloaded before the chart is drawn, since the options may have changed
            // them.
            Common.KeyWords = Common.songData.GetKeyWords();
            this.ShowSong(song ?? this.currSong);
        }

        private void mnuAddAttachment_Click(object sender, EventArgs e)
        {
            if (this.currSong == null)
            {
                MessageBox.Show("Open a song to add an attachment to first.", "Add attachment");
                return;
            }

            SongAttachmentEditorForm editor = new SongAttachmentEditorForm();
            if (editor.ShowDialog(this) == DialogResult.OK)
            {
                SongAttachment attachment = editor.getSongAttachment();
                attachment.SongID = this.currSong.SongID;
                // A new attachment starts at the default volume.
                attachment.StartVolume = Common.DefaultStartVolume;

                DB_Result result = Common.songData.AddSongAttachment(attachment, false);
                if (DB_Result.ValidateResult(result) > 0)
                {
                    // The song is read again, so the new attachment reaches the player through
                    // ShowSong.
                    this.ShowSong(Common.songData.GetSong(this.currSong.SongID));
                }
                else
                {
                    MessageBox.Show(DB_Result.GetErrorMessage(result), "Add attachment", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void mediaControler1_SetStartVolume(object sender, EventArgs e, SongAttachmentItem songAttachmentItem)
        {
            if (songAttachmentItem != null)
            {
                // Saves both volume and mute, then updates the open song's copy so that showing it
                // again uses the new values.
                Common.songData.UpdateSongAttachmentVolume(songAttachmentItem.SongID, songAttachmentItem.AttachmentID, songAttachmentItem.StartVolume, songAttachmentItem.Muted);

                SongAttachment attachment = this.currSong == null ? null : this.currSong.SongAttachments.FirstOrDefault(a => a.AttachmentID == songAttachmentItem.AttachmentID);
                if (attachment != null)
                {
                    attachment.StartVolume = songAttachmentItem.StartVolume;
                    attachment.Muted = songAttachmentItem.Muted;
                }
            }
        }

        /// <summary>
        /// With AutoSaveVolumeChange on, a new volume becomes the start volume of the attachment
        /// it was set for.
        /// </summary>
        private void mediaControler1_AfterVolumeChanged(object sender, VolumeEventArgs e)
        {
            SongAttachment attachment = this.currSong == null ? null : this.currSong.SongAttachments.FirstOrDefault(a => a.AttachmentID == e.SongAttachmentID);
            // Only saves for an attachment of the open song; its mute state is saved unchanged.
            if (Common.AutoSaveVolumeChange && attachment != null)
            {
                attachment.StartVolume = e.VolumeLevel;
                Common.songData.UpdateSongAttachmentVolume(e.SongID, e.SongAttachmentID, e.VolumeLevel, attachment.Muted);
            }
        }

        private void mnuInstallFonts_Click(object sender, EventArgs e)
        {
            AppResult result = GlobalUtils.InstallFonts();
            // The icon follows the outcome: information on success, error otherwise.
            MessageBox.Show(result.Message, "Install fonts", MessageBoxButtons.OK, result.Successful ? MessageBoxIcon.Information : MessageBoxIcon.Error);
        }

        private void mnuAbout_Click(object sender, EventArgs e)
        {
            new AboutForm().ShowDialog(this);
        }

        private void mnuExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Each extra display is closed along with this window.
            foreach (SecondaryForm secondaryForm in this.secondaryForms)
            {
                secondaryForm.Close();
            }
        }

        #endregion
    }
}
