/*
 * Shows the songs of a set as a vertical stack of SongListButton controls inside a scrollable
 * panel, tracks which one is selected, and passes clicks on to the host as events. Assigning
 * Song_Set clears the panel, sizes it and calls AddSong for each song; AddSong places each new
 * button directly below the previous one and records the song in htSongs by SongID. Selection goes
 * through the SetSelectedSong overloads, which recolour buttons through MarkItemSelected and store
 * selectedSongItem. IncrentSelectedSong and DecrementSelectedSong step by position in
 * pnlButtons.Controls and wrap at either end, so that control order also serves as the song order.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using alraFen.liveChord.liveLib.Classes;

namespace alraFen.liveChord.UI.Controls
{
    public partial class SongList : UserControl
    {
        /// <summary>
        /// Raised with the clicked button as sender and the song it shows, so subscribers need not
        /// cast the sender.
        /// </summary>
        public delegate void SongItemDelegate(object sender, EventArgs e, Song song);
        public event SongItemDelegate SongItemClicked;

        public delegate void EditSongListDelegate();
        public event EditSongListDelegate EditSongListButton_Clicked;

        public delegate void CloseSongListDelegate();
        public event CloseSongListDelegate CloseSongListButton_Clicked;

        public delegate void ReloadSongListDelegate();
        public event ReloadSongListDelegate ReloadSongListButton_Clicked;

        public delegate void AddSongDelegate();
        public event AddSongDelegate AddSongButton_Clicked;

        public delegate void RemoveSongDelegate();
        public event RemoveSongDelegate RemoveSongButton_Clicked;

        public delegate void OpenSongListDelegate();
        public event OpenSongListDelegate OpenSongListButton_Clicked;


        public SongList()
        {
            InitializeComponent();
            this.htSongs = new Hashtable();
        }

        /// <summary>
        /// The set currently shown; null when nothing is loaded.
        /// </summary>
        private SongSet songSet;
        /// <summary>
        /// Songs keyed by SongID; AddSong adds a key only once, so this can hold fewer entries than
        /// there are buttons if IDs repeat.
        /// </summary>
        private Hashtable htSongs;

        private float fontSize = 9f;

        /// <summary>
        /// Normal and selected colour pairs that MarkItemSelected gives to a button's BackColor and
        /// BackColorLight.
        /// </summary>
        private Color _SongItemBackGroundColor = Color.FromArgb(53, 57, 66);
        private Color _SongItemBackGroundColorLight = Color.FromArgb(83, 87, 98);
        private Color _SelectedSongItemBackGroundColor = Color.Chartreuse;
        private Color _SelectedSongItemBackGroundColorLight = Color.GreenYellow;

        public SongSet Song_Set
        {
            get
            {
                return songSet;
            }
            set
            {
                // Old buttons and hashtable entries are cleared before the new set is stored, so a
                // null value leaves an empty list.
                ClearSongs();

                songSet = value;

                

                if (songSet != null)
                {
                    this.Title = songSet.Title;

                    if ((songSet.Songs != null) && (songSet.Songs.Count > 0))
                    {
                        // With 4 songs, for example, the stack needs 4 × (button height + margin)
                        // pixels; a shorter list still fills the visible area, less 5 pixels.
                        int ttlHgt = songSet.Songs.Count * (Common.DefaultSongListButtonHeight + Common.DefaultSongListButtonMargin);
                        if (ttlHgt >= this.pnlButtons.Height)
                        {
                            this.pnlButtons.Height = ttlHgt;
                        }
                        else
                        {
                            this.pnlButtons.Height = this.buttonContainer.Height - 5;
                        }
                        // The scroll extent comes from the song count at a fixed 45 pixels per
                        // song, separately from the panel height set above.
                        this.buttonContainer.AutoScrollMinSize = this.GetScrollMinSize(songSet.Songs.Count);
                        foreach (Song song in songSet.Songs)
                        {
                            this.AddSong(song);
                        }
                    }
                }
                else
                {
                    this.Title = "";
                }
            }
        }

        

        private SongListButton selectedSongItem = null;

        public SongListButton SelectedItem
        {
            get
            {
                return selectedSongItem;                
            }
        }

        public string Title
        {
            get
            {
                return lblTitle.Text;
            }
            set
            {
                lblTitle.Text = value;
            }
        }

        public Color SongItemBackgroundColor
        {
            get
            {
                return this._SongItemBackGroundColor;
            }
            set
            {
                this._SongItemBackGroundColor = value;
            }
        }

        public float FontSize
        {
            get
            {
                return fontSize;
            }
            set
            {
                fontSize = value;
                Font newFont = new Font(this.Font.FontFamily, fontSize, this.Font.Style);
            }
        }


        /// <summary>
        /// Replaces the stored song under its ID and, if a button shows that ID, gives it the new
        /// song; a song with no button only updates the hashtable.
        /// </summary>
        public void UpdateSong(Song song)
        {
            if (song != null)
            {
                htSongs[song.SongID] = song;

                SongListButton slButton = GetSongListItem(song.SongID);

                if (slButton != null)
                {
                    slButton.TheSong = song;
                }
            }
        }

        /// <summary>
        /// Gives the previously selected button the normal colours and the new one the selected
        /// colours; it does not change selectedSongItem, which callers set afterwards.
        /// </summary>
        private void MarkItemSelected(SongListButton songListButton)
        {
            if (songListButton != null)
            {
                if (selectedSongItem != null)
                {
                    selectedSongItem.BackColor = this._SongItemBackGroundColor;
                    selectedSongItem.BackColorLight = this._SongItemBackGroundColorLight;

                    selectedSongItem.ImageIndex = 1;
                }

                songListButton.BackColor = this._SelectedSongItemBackGroundColor;
                songListButton.BackColorLight = this._SelectedSongItemBackGroundColorLight;

                songListButton.ImageIndex = 1;
            }
        }

        /// <summary>
        /// Scans the buttons in order and stops at the first whose song has the given ID; returns
        /// null when none matches or the panel is empty.
        /// </summary>
        public SongListButton GetSongListItem(int songID)
        {
            SongListButton slItem = null;
            if (this.pnlButtons.Controls.Count > 0)
            {
                for (int i = 0; (slItem == null) && (i < this.pnlButtons.Controls.Count); i++)
                {
                    Control c = this.pnlButtons.Controls[i];
                    if ((c != null) && (c is SongListButton))
                    {
                        SongListButton sc = (SongListButton)c;
                        if (sc.TheSong.SongID == songID)
                        {
                            slItem = sc;
                        }
                    }
                }
            }
            return slItem;
        }

        /// <summary>
        /// Selects by 1-based position: song 1 is pnlButtons.Controls[0]. Returns null when out of
        /// range, when the button is already selected, or on error.
        /// </summary>
        public Song SetSelectedSong(int songNumber)
        {
            Song theSong = null;

            try
            {
                // The upper bound is the number of distinct IDs in htSongs, while the index goes
                // into pnlButtons.Controls.
                if ((songNumber > 0) && (htSongs != null) && (songNumber <= htSongs.Count))
                {
                    songNumber--;

                    Control c = this.pnlButtons.Controls[songNumber];

                    if ((c != null) && (c is SongListButton))
                    {
                        SongListButton thisItem = (SongListButton)c;

                        if (thisItem != this.selectedSongItem)
                        {
                            MarkItemSelected(thisItem);

                            this.selectedSongItem = thisItem;

                            theSong = thisItem.TheSong;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while selecting is shown to the user and the method returns null
                // instead of throwing.
                MessageBox.Show("Failed to select the song.\n\n" + ex.Message);
            }

            return theSong;
        }

        /// <summary>
        /// Selects the first button whose song has the same SongID as the argument; unlike the
        /// positional overload, it reselects and returns the song even if it is already selected.
        /// </summary>
        public Song SetSelectedSong(Song song)
        {
            Song theSong = null;

            if (this.pnlButtons.Controls.Count > 0)
            {
                for (int i = 0; i < this.pnlButtons.Controls.Count; i++)
                {
                    SongListButton c = this.pnlButtons.Controls[i] as SongListButton;                    

                    if ((c != null) && (c.TheSong.SongID == song.SongID))
                    {
                        MarkItemSelected(c);

                        this.selectedSongItem = c;

                        theSong = c.TheSong;

                        break;
                    }
                }
            }
            return theSong;
        }

        /// <summary>
        /// Advances selection by one and wraps to the first song after the last; with nothing
        /// selected, or a selected button no longer in the panel, it starts at song 1.
        /// </summary>
        public Song IncrentSelectedSong()
        {
            if ((this.songSet != null) && (this.songSet.Songs != null) && (this.songSet.Songs.Count > 0))
            {
                if (this.selectedSongItem != null)
                {
                    int indexOfSelectedSong = this.pnlButtons.Controls.IndexOf(this.selectedSongItem);                    
                    if (indexOfSelectedSong >= 0)
                    {
                        // The 0-based index becomes the next button's 0-based index; adding one
                        // again turns it into the 1-based number SetSelectedSong expects. With 5
                        // buttons and index 4 selected, 5 is not below 5, so it wraps to song 1.
                        indexOfSelectedSong++;

                        if (indexOfSelectedSong < pnlButtons.Controls.Count)
                        {
                            this.SetSelectedSong(indexOfSelectedSong + 1);
                        }
                        else
                        {                            
                            this.SetSelectedSong(1);
                        }
                    }
                    else
                    {                        
                        this.SetSelectedSong(1);
                    }
                }
                else
                {                    
                    this.SetSelectedSong(1);
                }
            }
            // Reads the field rather than SetSelectedSong's return value, because that value is
            // null when the target was already selected.
            return (this.selectedSongItem != null) ? this.selectedSongItem.TheSong : null;
        }

        /// <summary>
        /// Moves selection back by one and wraps from the first song to the last, starting at song
        /// 1 when nothing usable is selected.
        /// </summary>
        public Song DecrementSelectedSong()
        {
            if ((this.songSet != null) && (this.songSet.Songs != null) && (this.songSet.Songs.Count > 0))
            {
                if (this.selectedSongItem != null)
                {
                    int indexOfSelectedSong = this.pnlButtons.Controls.IndexOf(this.selectedSongItem);
                    if (indexOfSelectedSong >= 0)
                    {
                        // Converts the 0-based index to the current 1-based number; at index 0 it
                        // becomes 1, which is not above 1, so selection wraps to the last button.
                        indexOfSelectedSong++;

                        if (indexOfSelectedSong > 1)
                        {
                            this.SetSelectedSong(indexOfSelectedSong - 1);
                        }
                        else
                        {
                            this.SetSelectedSong(this.pnlButtons.Controls.Count);
                        }
                    }
                    else
                    {  
                        this.SetSelectedSong(1);
                    }
                }
                else
                {
                    this.SetSelectedSong(1);
                }
            }
            return (this.selectedSongItem != null) ? this.selectedSongItem.TheSong : null;
        }

        /// <summary>
        /// Creates a button for the song, stacks it below the last control in the panel, grows the
        /// panel when it would overflow, and wires its click to ItemClicked; a null song is
        /// ignored.
        /// </summary>
        public void AddSong(Song song)
        {            
            if (song != null)
            {
                int buttonHeight = Common.DefaultSongListButtonHeight + Common.DefaultSongListButtonMargin;

                SongListButton sb = new SongListButton(song);
                sb.Font = this.Font;

                int songButtonTop = 0;

                if (this.pnlButtons.Controls.Count > 0)
                {
                    Control c = this.pnlButtons.Controls[this.pnlButtons.Controls.Count - 1];
                    if (c != null)
                    {
                        // Each button starts one margin below the bottom of the previous control;
                        // the first starts at 0.
                        songButtonTop = c.Top + c.Height + Common.DefaultSongListButtonMargin;
                    }
                }

                if (this.pnlButtons.Height < (songButtonTop + buttonHeight))
                {
                    this.pnlButtons.Height = songButtonTop + buttonHeight;
                }

                sb.Top = songButtonTop;
                sb.Left = 0;
                // Leaves 18 pixels for a visible vertical scrollbar, otherwise 1 pixel.
                if (this.pnlButtons.VerticalScroll.Visible)
                {
                    sb.Width = this.pnlButtons.Width - 18;
                }
                else
                {
                    sb.Width = this.pnlButtons.Width - 1;
                }
                sb.Height = Common.DefaultSongListButtonHeight;
                sb.Margin = new Padding(0);
                sb.SongItemClicked += new SongListButton.SongItemDelegate(this.ItemClicked);
                sb.ImageList = this.imageList1;
                sb.ImageAlign = ContentAlignment.MiddleLeft;
                sb.TextAlign = ContentAlignment.MiddleRight;
                sb.Glassy = false;
                sb.Anchor = AnchorStyles.Left | AnchorStyles.Right;
                // Overrides the font copied from the control above, so every button ends up using
                // Verdana 11.2.
                sb.Font = new System.Drawing.Font("Verdana", 11.2F);
                                
                this.pnlButtons.Controls.Add(sb);

                if (!htSongs.ContainsKey(song.SongID))
                {
                    this.htSongs.Add(song.SongID, song);
                }
            }
        }

        /// <summary>
        /// Keeps the current scroll width and sets the height to 45 pixels per song: 10 songs give
        /// 450.
        /// </summary>
        private Size GetScrollMinSize(int cnt)
        {
            Size sz = pnlButtons.AutoScrollMinSize;
            sz.Height = cnt * 45;
            return sz;
        }

        /// <summary>
        /// Removes all buttons and hashtable entries and shrinks the button panel back to the
        /// container height less 5 pixels.
        /// </summary>
        public void ClearSongs()
        {            
            this.pnlButtons.Controls.Clear();        
            this.pnlButtons.Height = buttonContainer.Height - 5;            
            this.pnlButtons.AutoScrollMinSize = this.GetScrollMinSize(0);
           
            this.htSongs.Clear();
        }

        /// <summary>
        /// Expects a Button sender and paints its parent with the button's mouse-over colour.
        /// </summary>
        private void button_MouseHover(object sender, EventArgs e)
        {
            Button btn = (Button)sender;

            btn.Parent.BackColor = btn.FlatAppearance.MouseOverBackColor;
        }

        /// <summary>
        /// Puts the button's back colour back to its parent's colour when the pointer leaves.
        /// </summary>
        private void button_MouseLeave(object sender, EventArgs e)
        {
            Button btn = (Button)sender;

            btn.BackColor = btn.Parent.BackColor;
        }

        /// <summary>
        /// Notifies subscribers first, then selects the clicked button by its 1-based position in
        /// the panel.
        /// </summary>
        private void ItemClicked(object sender, EventArgs e, Song song)
        {                        
            this.SongItemClicked(sender, e, song);

            SongListButton songButton = (SongListButton)sender;

            this.SetSelectedSong(this.pnlButtons.Controls.IndexOf(songButton) + 1);
        }

        
        /// <summary>
        /// Each toolbar handler below only passes the click on to its matching event, and does
        /// nothing when no subscriber is attached.
        /// </summary>
        private void tsbEditSongSet_Click(object sender, EventArgs e)
        {
            if (this.EditSongListButton_Clicked != null)
            {
                EditSongListButton_Clicked();
            }
        }

        private void tsbCloseSongSet_Click(object sender, EventArgs e)
        {
            if (this.CloseSongListButton_Clicked != null)
            {
                CloseSongListButton_Clicked();
            }
        }

        private void tsbReloadSongSet_Click(object sender, EventArgs e)
        {
            if (this.ReloadSongListButton_Clicked != null)
            {
                ReloadSongListButton_Clicked();
            }
        }

        private void tsbOpenSongSet_Click(object sender, EventArgs e)
        {
            if (this.OpenSongListButton_Clicked != null)
            {
                OpenSongListButton_Clicked();
            }
        }

        private void tsbAddSong_Click(object sender, EventArgs e)
        {
            if (this.AddSongButton_Clicked != null)
            {
                AddSongButton_Clicked();
            }
        }

        private void tsbRemoveSong_Click(object sender, EventArgs e)
        {

            if (this.RemoveSongButton_Clicked != null)
            {
                RemoveSongButton_Clicked();
            }
        }
                
        /// <summary>
        /// Raises the same event as tsbCloseSongSet_Click, so either close control leads to one
        /// host action.
        /// </summary>
        private void btnCloseSetList_Click(object sender, EventArgs e)
        {
            if (this.CloseSongListButton_Clicked != null)
            {
                CloseSongListButton_Clicked();
            }
        }
        

        /// <summary>
        /// Attached to Resize in InitializeComponent; it has no body.
        /// </summary>
        private void pnlListPanel_Resize(object sender, EventArgs e)
        {
            
        }

        private void buttonContainer_Resize(object sender, EventArgs e)
        {

        }
    }
}
