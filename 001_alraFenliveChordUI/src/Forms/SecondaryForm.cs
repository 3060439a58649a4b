/*
 * Shows songs on an extra screen, driven by a Display object that supplies the bounds and says
 * which parts are visible: the set list, the status bar and the metronome. The constructor lays
 * the form out once through ConfigureForm, and UpdateDisplay applies the same settings again
 * later. The current song lives in currSong. showSong renders it to HTML in a browser control and
 * swaps that control into the desktop panel. closeSong blanks the page and puts the desktop
 * picture back in its place. Key and font-size changes go back to the song or its alternate
 * through Common.songData.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using alraFen.liveChord.liveLib.Classes;
using alraFen.liveChord.liveLib.UI.Forms;
using alraFen.liveChord.liveLib.Classes.Presentation;
using alraFen.liveChord.Properties;
using alraFen.liveChord.liveLib.Data;

namespace alraFen.liveChord.UI.Forms
{
    /// <summary>
    /// <para name="Description">The secondary form.</para>
    /// </summary>
    public partial class SecondaryForm : Form, ILiveChordForm
    {
        #region private variables

        /// <summary>
        /// May be null only for the parameterless constructor. showSong, SetSongSet and the font
        /// methods read Display members directly, so they expect it to be set.
        /// </summary>
        private Display m_Display;
        private bool m_bLayoutCalled;
        private bool m_bEditingFontSize;
        private DateTime m_dt;
        /// <summary>
        /// Song currently shown, or null when nothing is open. The key and font methods do nothing
        /// while it is null, and closeSong resets it to null.
        /// </summary>
        private Song currSong;
        private int songAlternateID;
        /// <summary>
        /// Created once in the constructor and reused by every ShowMessage call. It is sized at 80%
        /// of the form's width and 10% of its height, measured after ConfigureForm has applied the
        /// display bounds.
        /// </summary>
        private MessagePopupForm messagePopupForm;

        #endregion

        #region public variables

        public Display Display
        {
            get { return this.m_Display; }
            set { this.m_Display = value; }
        }

        #endregion

        #region constructor(s)

        /// <summary>
        /// Passes a null Display, so ConfigureForm fills the first screen and skips the visibility
        /// settings.
        /// </summary>
        public SecondaryForm() : this(null) { }

        /// <summary>
        /// InitializeComponent must run first, because the event wiring and key menu setup below
        /// use the controls it creates. These two steps sit outside the try block, so their
        /// exceptions reach the caller.
        /// </summary>
        public SecondaryForm(Display display)
        {
            this.InitializeComponent();
            this.songList1.SongItemClicked += new UI.Controls.SongList.SongItemDelegate(this.songList1_SongItemClicked);
            // keyMenuItem_Click is given as the click handler, and it uses the clicked item's text
            // as the new key.
            MainForm.AddKeyItems(this.keyMenu, this.keyMenuItem_Click);

            try
            {
                this.Display = display;

                // Runs after Display is assigned because it reads the display's bounds and flags.
                this.ConfigureForm();

                // Any exception in this block is logged and reported, and every step after it is
                // skipped, so the desktop image, which may be missing or unreadable, is loaded last.
                this.songBrowser.Dock = DockStyle.Fill;
                pbDesktopImage.Dock = DockStyle.Fill;
                this.clockTimer.Start();
                // Starts the form empty: blank browser, desktop picture showing, status items
                // cleared, metronome reset.
                this.closeSong();
                this.songBrowser.ScrollBarsEnabled = false;

                this.messagePopupForm = new MessagePopupForm();
                this.messagePopupForm.AutoHide = true;
                this.messagePopupForm.Duration = Common.MessagePopupDuration;
                // On a 1920x1080 display this gives a 1536x108 popup.
                this.messagePopupForm.Width = Convert.ToInt32(Math.Round(this.Width * .8));
                this.messagePopupForm.Height = Convert.ToInt32(Math.Round(this.Height * .1));               
                pbDesktopImage.Image = Image.FromFile(Common.DesktopImage);
            }
            catch (Exception ex)
            {
                // The error is logged and shown, but the constructor still completes, so the
                // caller gets a form that may be only partly set up.
                Logger.WriteToLog(ex.Message);

                var msg = string.Concat("An error occurred creating a secondary screen.\n\n",
                                        Environment.NewLine,
                                        ex.Message,
                                        Environment.NewLine,
                                        "More information may be available in the application log located at: ",
                                        Environment.NewLine,
                                        Common.logFile,
                                        ".");

                MessageBox.Show(msg, "liveChord", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region public methods

        /// <summary>
        /// Present to satisfy the form interface; this screen keeps no quick-message state.
        /// </summary>
        public void RefreshQuickMessages()
        {
            //nothing to do here
        }

        /// <summary>
        /// Puts the visible state back to gray and shown first, so a display that was hidden before
        /// can reappear. Unlike ConfigureForm, it does not add or remove the metronome from the
        /// main form's list.
        /// </summary>
        public void UpdateDisplay(bool refreshSong)
        {
            this.BackColor = Color.Gray;

            pnlMainPanel.Visible = true;
            splitContainerControl1.Visible = true;

            if(this.Display != null)
            {
                this.Bounds = this.Display.Bounds;

                // A hidden display shows only a black form. The song is still re-rendered below if
                // refreshSong is true.
                if(this.Display.Visible == false)
                {
                    this.BackColor = Color.Black;
                    pnlMainPanel.Visible = false;
                    splitContainerControl1.Visible = false;
                }
                else
                {
                    if (this.Display.ShowSetList) 
                    {
                        splitContainerControl1.PanelVisibility = SplitPanelVisibility.Both;
                    }
                    else
                    {
                        splitContainerControl1.PanelVisibility = SplitPanelVisibility.Panel2;
                    }

                    if (this.Display.ShowStatusBar)
                    {
                        if(this.Display.ShowMetronome) 
                        {
                            this.metronome1.Visible = true;
                        }
                        else 
                        {
                            this.metronome1.Visible = false;
                        }

                        pnlClockPanel.Visible = true;
                        copyrightPanel.Visible = true;
                        pnlKeyMenu.Visible = true;

                        // The split starts at y=31. Height minus 71 therefore ends it 40 pixels
                        // above the inner panel's bottom, where the 40-high pnlBottom begins: with
                        // the designer's 670 this gives 599, ending at 630.
                        splitContainerControl1.Height = pnlMainInside.Height - 71;
                        this.pnlBottom.Visible = true;

                        copyrightPanel.Left = 1;
                        var width = this.Width - (pnlClockPanel.Width + pnlKeyMenu.Width + 9);
                        
                        if (this.Display.ShowMetronome) 
                        {
                            width -= (this.metronome1.Width + 3);
                        }

                        copyrightPanel.Width = width;
                    }
                    else
                    {
                        pnlClockPanel.Visible = false;
                        copyrightPanel.Visible = false;
                        pnlKeyMenu.Visible = false;
                        this.metronome1.Visible = false;

                        splitContainerControl1.Height = pnlMainInside.Height - 1;
                        this.pnlBottom.Visible = false;
                    }
                }
            }

            // Re-renders from the stored song. showSong returns at once if no song is open.
            if (refreshSong) { showSong(this.currSong); }
        }

        /// <summary>
        /// An empty key disables the key menu strip so no key can be picked while nothing is open.
        /// </summary>
        public void SetKeymMenu(string theKey)
        {
            this.keyMenu.Text = theKey;
            this.keyMenuStrip.Text = theKey;

            if (this.keyMenuStrip.Text == "")
            {
                this.keyMenuStrip.Enabled = false;
                return;
            }

            this.keyMenuStrip.Enabled = true;
        }

        /// <summary>
        /// Does nothing when no song is open or the key is unchanged. Otherwise it redraws the
        /// song, refreshes its set-list entry and stores the key on the song's active alternate.
        /// </summary>
        public void SetSongKey(string theKey)
        {
            if (this.currSong != null && this.currSong.TransposeKey != theKey)
            {
                this.currSong.TransposeKey = theKey;
                this.showSong(currSong, false);
                this.songList1.UpdateSong(this.currSong);

                var sa = this.currSong.GetSongAlternateByID(this.currSong.SongAlternateID);

                if (sa != null)
                {
                    sa.SongKey = theKey;
                    var dbResult = Common.songData.UpdateSongAlternate(sa);

                    // A null result, a Failed status and zero affected rows are all treated as a
                    // failed save.
                    if (dbResult == null || dbResult.Status == DBCommandStatus.Failed || dbResult.NumRecordsAffected < 1)
                    {
                        MessageBox.Show("Failed to update the song (" + this.Display.FriendlyName + ")." + Environment.NewLine
                                        + "For more information, refer to the application log at: " + Environment.NewLine
                                        + Common.logFile + ".",
                                        "liveChord", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// A null song closes whatever is open. Selection in the list is only attempted when a set
        /// is loaded.
        /// </summary>
        public void SetSong(Song song)
        {
            if (song == null)
            {
                this.currSong = null;
                this.closeSong();

                return;
            }

            this.currSong = song;

            if (this.songList1.Song_Set != null) { this.songList1.SetSelectedSong(this.currSong); }

            this.showSong(currSong);
        }

        /// <summary>
        /// Loads the set, then replaces each song in the list with a clone built from the alternate
        /// matching this display's SystemName. Each screen thus shows its own version, and songs
        /// without such an alternate keep the set's version.
        /// </summary>
        public void SetSongSet(SongSet songSet)
        {
            if (songSet == null)
            {
                this.CloseSongSet();
                return;
            }

            this.songList1.Song_Set = songSet;

            for (var i = 0; i < songSet.Songs.Count; i++)
            {
                var sa = songSet.Songs[i].GetSongAlternateByDisplayID(this.Display.SystemName);

                if (sa != null)
                {
                    var song = songSet.Songs[i].Clone(sa) as Song;

                    if (song != null) { this.songList1.UpdateSong(song); }
                }
            }
        }

        /// <summary>
        /// closeSong runs before the set is cleared. It only deselects the list entry while
        /// Song_Set is still non-null.
        /// </summary>
        public void CloseSongSet()
        {
            this.closeSong();
            this.songList1.Song_Set = null;
        }

        public void showSong(Song song)
        {
            showSong(song, true);
        }

        public void showSong(Song song, bool refreshAttachments)
        {
            if (song == null) return;

            lblTitleBarCaption.Text = song.Title;
            copyrightPanel.Copyright = song.Copyright;
            copyrightPanel.Visible = true;

            var html = Common.chordPro.ToHTML(song, Display.ShowChords);

            this.songBrowser.DocumentText = html;

            SetKeymMenu(song.TransposeKey);
            pnlKeyMenu.Visible = true;

            if (this.metronome1 != null)
            {
                this.metronome1.BeatsPerMinute = song.Tempo;
                this.metronome1.Timing = song.Timing;

                if (song.MetronomeOn) { this.metronome1.Start(); }
                else { this.metronome1.Stop(); }

                // Tempo and timing are set even when the metronome stays hidden.
                this.metronome1.Visible = this.Display.ShowMetronome;
            }           

            this.pnlDesktop.Controls.Remove(this.pbDesktopImage);

            this.songBrowser.Dock = DockStyle.Fill;

            this.pnlDesktop.Controls.Add(this.songBrowser);
        }

        /// <summary>
        /// fontSize is an offset added to each Common default, not an absolute size. 0 gives the
        /// defaults and a negative value shrinks them. The sizes go to the song and its active
        /// alternate, and reach the database only when saveChanges is true.
        /// </summary>
        public void SetFontSize(int fontSize, bool saveChanges = true)
        {
            var segmentFontSize = (decimal)Common.DefaultSegmentTitleSize;
            var lyricSize = (decimal)Common.DefaultLyricSize;
            var chordSize = (decimal)Common.DefaultChordSize;

            if (currSong != null)
            {
                try
                {
                    //save as song font size
                    segmentFontSize = segmentFontSize + fontSize;
                    lyricSize = lyricSize + fontSize;
                    chordSize = chordSize + fontSize;

                    currSong.SetFontSize(segmentFontSize, lyricSize, chordSize);

                    var html = Common.chordPro.ToHTML(currSong, Display.ShowChords);

                    this.songBrowser.DocumentText = html;
                }
                catch (Exception err)
                {
                    MessageBox.Show("An error has occurred:\n\n" + err.Message);
                }

                #region save SongAlternate

                // Runs even if rendering above failed, so the alternate still gets the computed
                // sizes.
                var sa = currSong.GetSongAlternateByID(currSong.SongAlternateID);

                if (sa != null)
                {
                    sa.SetFontSize(segmentFontSize, lyricSize, chordSize);

                    if (saveChanges)
                    {
                        var dbResult = Common.songData.UpdateSongAlternate(sa);

                        if (dbResult == null || dbResult.Status == DBCommandStatus.Failed || dbResult.NumRecordsAffected < 1)
                        {
                            MessageBox.Show("Failed to update the SongAlternate." + Environment.NewLine
                                            + "For more information, refer to the application log at: " + Environment.NewLine
                                            + Common.logFile + ".",
                                            "liveChord", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }

                #endregion
            }
        }

        /// <summary>
        /// Rendering and saving fail separately, so a render error does not stop the save.
        /// </summary>
        public void IncreaseFontSize()
        {
            if (currSong != null)
            {
                try
                {
                    currSong.IncreaseFont();

                    var html = Common.chordPro.ToHTML(currSong, Display.ShowChords);

                    this.songBrowser.DocumentText = html;
                }
                catch (Exception err)
                {
                    MessageBox.Show("An error has occurred:\n\n" + err.Message);
                }

                try
                {
                    // With a set loaded, the size is stored for the song inside that set;
                    // otherwise it is stored on the song itself.
                    if (this.songList1.Song_Set != null) { Common.songData.UpdateSongSetSong(currSong, this.songList1.Song_Set.SongSetID); }
                    else { Common.songData.UpdateSong(currSong); }
                }
                catch (Exception x)
                {
                    MessageBox.Show("Failed to save the song.\n\n" + x.Message);
                }
            }
        }

        /// <summary>
        /// Mirrors IncreaseFontSize, with the same separate render and save error handling and the
        /// same set-or-song choice.
        /// </summary>
        public void DecreaseFontSize()
        {
            if (currSong != null)
            {
                try
                {
                    currSong.DecreaseFont();

                    var html = Common.chordPro.ToHTML(currSong, Display.ShowChords);

                    this.songBrowser.DocumentText = html;
                }
                catch (Exception err)
                {
                    MessageBox.Show("An error has occurred:\n\n" + err.Message);
                }

                try
                {
                    if (this.songList1.Song_Set != null) { Common.songData.UpdateSongSetSong(currSong, this.songList1.Song_Set.SongSetID); }
                    else { Common.songData.UpdateSong(currSong); }
                }
                catch (Exception x)
                {
                    MessageBox.Show("Failed to save the song.\n\n" + x.Message);
                }
            }
        }

        /// <summary>
        /// Empty or null text shows nothing. By default the popup is placed at 75% of the form's
        /// height and centred horizontally. For example, a 1920-wide form at X=0 with a 1536-wide
        /// popup gives locX = 192.
        /// </summary>
        public void ShowMessage(string messageText)
        {
            if (string.IsNullOrEmpty(messageText)) { return; }

            this.messagePopupForm.Message = messageText;
            this.messagePopupForm.BackgroundColor = Common.MessagePopupBackgroundColor;
            this.messagePopupForm.ForeColor = Common.MessagePopupForegroundColor;
            this.messagePopupForm.Duration = Common.MessagePopupDuration;

            var height = Convert.ToInt32(Math.Round((this.Height * .75), 0));
            var locX = this.Location.X + Convert.ToInt32((this.Width / 2) - (this.messagePopupForm.Width / 2));
           
            // TopCenter places the popup at 20% of the height, for example 216 on a 1080-high
            // form, and Middle at 50%, which is 540. The Beneath and StatusBar cases add the
            // form's screen Y instead.
            if (Common.MessagePopupLocation.Location == MessagePopupLocations.TopCenter) { height = Convert.ToInt32(Math.Round((this.Height * .2), 0)); }

            else if 
                (Common.MessagePopupLocation.Location == MessagePopupLocations.BottomCenter) { height = this.Height; locX = this.Location.X; }

            else if 
                (Common.MessagePopupLocation.Location == MessagePopupLocations.BottomLeft) { height = this.Height; locX = this.Location.X; }

            else if (Common.MessagePopupLocation.Location == MessagePopupLocations.BeneathTitle)
            { height = this.Location.Y + this.messagePopupForm.Height; locX = this.Location.X; }

            else if 
                (Common.MessagePopupLocation.Location == MessagePopupLocations.BeneathTitleRight) { height = this.Location.Y + this.messagePopupForm.Height; locX = this.Location.X + this.Width - this.messagePopupForm.Width; }

            else if
                (Common.MessagePopupLocation.Location == MessagePopupLocations.StatusBar) { height = this.Location.Y + this.messagePopupForm.Height; }

            else if 
                (Common.MessagePopupLocation.Location == MessagePopupLocations.Middle) { height = Convert.ToInt32(Math.Round((this.Height * .5), 0)); }

            // A negative Y becomes 25. A popup that would run past the form's height is moved up
            // to end 25 above it, so BottomCenter on a 1080-high form with a 108-high popup gives
            // 947.
            if (height < 0) { height = 25; }

            if (height + this.messagePopupForm.Height > this.Height) { height = this.Height - this.messagePopupForm.Height - 25; }

            // Sets the location and also passes it to Show.
            this.messagePopupForm.Location = new Point(locX, height);
            this.messagePopupForm.Show(new Point(locX, height));
        }

        #endregion

        #region private methods

        /// <summary>
        /// Applies the display's bounds and visibility settings once at construction. This
        /// metronome is marked as not master. It is added to the main form's secondary list only
        /// when shown, and removed otherwise. A null Display just fills the first screen.
        /// </summary>
        private void ConfigureForm()
        {
            if (this.Display != null)
            {
                this.StartPosition = FormStartPosition.Manual;
                this.Bounds = this.Display.Bounds;
                this.ShowInTaskbar = false;
                this.metronome1.IsMaster = false;

                if (this.Display.ShowSetList) 
                {
                    splitContainerControl1.PanelVisibility = SplitPanelVisibility.Both;
                }
                else
                {
                    splitContainerControl1.PanelVisibility = SplitPanelVisibility.Panel2;
                }

                if (this.Display.ShowStatusBar)
                {
                    if (this.Display.ShowMetronome)
                    {
                        metronome1.Visible = true;

                        if (Common.MainForm != null)
                        {
                            var mf = Common.MainForm as MainForm;

                            if (mf != null) mf.AddSecondaryMetronome(this.metronome1);
                        }
                    }
                    else
                    {
                        metronome1.Visible = false;

                        if (Common.MainForm != null)
                        {
                            var mf = Common.MainForm as MainForm;

                            if (mf != null) mf.RemoveSecondaryMetronome(this.metronome1);
                        }
                    }

                    splitContainerControl1.Height = pnlMainInside.Height - 71;
                    copyrightPanel.Left = 1;

                    var width = this.Width - (pnlClockPanel.Width + pnlKeyMenu.Width + 9);

                    if (this.Display.ShowMetronome) { width -= (this.metronome1.Width + 3); }

                    copyrightPanel.Width = width;
                    this.pnlBottom.Visible = true;
                }
                else
                {
                    pnlClockPanel.Visible = false;
                    copyrightPanel.Visible = false;
                    pnlKeyMenu.Visible = false;
                    this.metronome1.Visible = false;

                    splitContainerControl1.Height = pnlMainInside.Height - 1;
                    this.pnlBottom.Visible = false;
                }

                // Keeps the song title near the left edge regardless of width.
                this.lblTitleBarCaption.Left = 5;
            }
            else { this.Bounds = Screen.AllScreens[0].Bounds; }
        }      

        private void closeSong()
        {
            var html = "<html><body bgcolor='black'></body></html>";

            songBrowser.DocumentText = html;

            copyrightPanel.Copyright = "";
            copyrightPanel.Visible = false;

            lblTitleBarCaption.Text = "";

            SetKeymMenu("");

            pnlKeyMenu.Visible = false;

            this.pnlDesktop.Controls.Remove(this.songBrowser);

            this.pnlDesktop.Controls.Add(this.pbDesktopImage);

            if (this.metronome1 != null)
            {
                this.metronome1.Stop();
                this.metronome1.Timing = Common.DefaultTiming;
                this.metronome1.BeatsPerMinute = Common.DefaultTempo;
                this.metronome1.Visible = false;
            }

            if (this.songList1.Song_Set != null) { this.songList1.SetSelectedSong(-1); }

            this.currSong = null;
        }

        private void CloseForm()
        {
            var mr = MessageBox.Show("Are you sure you want to exit liveChord?", "Exit liveChord", MessageBoxButtons.YesNoCancel);

            if (mr == DialogResult.Yes)
            {
                this.WindowState = FormWindowState.Minimized;
                closeSong();
                this.Close();
            }
        }

        #endregion

        #region events

        /// <summary>
        /// Opens the song library only when the main form is a MainForm; otherwise the click does
        /// nothing.
        /// </summary>
        private void openSongToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            var mf = Common.MainForm as MainForm;

            if (mf != null) mf.ShowSongLibrary();
        }

        private void closeToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            this.closeSong();
        }

        /// <summary>
        /// A song picked in this screen's list becomes the song shown here.
        /// </summary>
        private void songList1_SongItemClicked(object sender, EventArgs e, Song song)
        {
            this.SetSong(song);
        }

        private void keyMenuItem_Click(object sender, EventArgs e)
        {
            // The menu item's text is taken as the key name.
            this.SetSongKey(((ToolStripItem)sender).Text);
        }

        /// <summary>
        /// Ticks every 1000 ms once the constructor starts the timer. The time is formatted in the
        /// current culture's short time style.
        /// </summary>
        private void clockTimer_Tick(object sender, EventArgs e)
        {
            lblClock.Text = DateTime.Now.ToShortTimeString();
        }

        #endregion
    }
}
