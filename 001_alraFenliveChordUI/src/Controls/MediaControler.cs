/*
 * Drives audio playback of a song's attachments through a 0×0, invisible RadPlayer, with panel
 * "buttons" for start, rewind, play/pause, forward, end, stop and fades, a MediaTrackBar for
 * seeking and a slider bound to the system master volume. The constructor picks a volume back end
 * once: the default Core Audio render endpoint when Common.IsVistaOrAbove, else the first user
 * line of the WaveLib playback mixer. Attachments live as checked items in cmAttachmentList;
 * SelectAttachment stops playback, loads the file, applies its start volume and checks the item.
 * Device changes are mirrored into the slider under avoidEvents so they are not written back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.Remoting.Messaging;
using System.Windows.Forms;
using CoreAudioApi;
using WaveLib.AudioMixer;
using Telerik.WinControls.UI.Multimedia;
using alraFen.liveChord.liveLib.Classes;

using media_player.Events;

namespace alraFen.liveChord.UI.Controls
{
    public partial class MediaControler : UserControl
    {
        #region Delegates
        /// <summary>
        /// Raised with no arguments whenever this control sets, or mirrors, a new master volume.
        /// </summary>
        public delegate void VolumeChangedDelegate();
        /// <summary>
        /// Signature for the event that carries the new level, as a percentage, plus the song and
        /// attachment IDs of the checked item when one is checked.
        /// </summary>
        public delegate void AfterVolumeChangedDelegate(object sender, VolumeEventArgs e);
        /// <summary>
        /// Signature for the event raised by the volume menu's "Save As Start Volume"; the
        /// attachment argument is null when no item is checked.
        /// </summary>
        public delegate void SetStartVolumeDelegate(object sender, EventArgs e, SongAttachmentItem songAttachmentItem);
        #endregion

        #region Events
        /// <summary>
        /// Raised from SetLineVolume after a write and from both device notification handlers after
        /// a mirror.
        /// </summary>
        public event VolumeChangedDelegate VolumeChanged;
        /// <summary>
        /// Raised from the device notification handlers and, re-scaled to a percentage, when the
        /// slider raises its own AfterVolumeChanged.
        /// </summary>
        public event AfterVolumeChangedDelegate AfterVolumeChanged;
        /// <summary>
        /// Raised from tsmSaveAsStartVolume_Click after the checked attachment's StartVolume and
        /// Muted were updated.
        /// </summary>
        public event SetStartVolumeDelegate SetStartVolume;
        #endregion

        #region Members

        /// <summary>
        /// Upper bound of the slider in device units; CreateVolumeController sets it to 100 on Core
        /// Audio or 65535 on the mixer path before the constructor copies it to the slider.
        /// </summary>
        private int maxVolume = 100;
        /// <summary>
        /// Percentage a fade-in climbs to when the checked attachment has no StartVolume above
        /// zero.
        /// </summary>
        private int defaultVolume = 80;
        /// <summary>
        /// Step used by fades when the computed step rounds down to zero, e.g. fading out from
        /// level 40 gives 40/50 = 0, so 2 is used.
        /// </summary>
        private int defaultFadeAmount = 2;
        private int tickFrequency = 10;
        /// <summary>
        /// Player positions count 10,000,000 units per second (see PositionToTime), so dividing by
        /// this gives tracker steps of one millisecond; a 180 s clip gives a tracker maximum of
        /// 180000.
        /// </summary>
        private int timeDivider = 10000;
        /// <summary>
        /// Per-tick fade step in device units, recomputed by fadeIn and fadeOut before each fade
        /// starts.
        /// </summary>
        private int fadeAmount = 25;
        /// <summary>
        /// Tracker steps moved by the rewind button; playFile resets both this and forwardAmt to
        /// one percent of the clip once a file opens.
        /// </summary>
        private int rewindAmt = 10;
        private int forwardAmt = 10;
        /// <summary>
        /// Number of 100 ms ticks a fade is split into, so a full fade takes about five seconds
        /// unless the step falls back to defaultFadeAmount.
        /// </summary>
        private int fadeSteps = 50;

        /// <summary>
        /// Full path of the file played next; set by SelectAttachment and emptied by
        /// clearAttachmentList.
        /// </summary>
        private String fileToPlay;
        /// <summary>
        /// Seek bar supplied by the host through MediaTracker; must be assigned before a file is
        /// selected or played, because those paths use it directly.
        /// </summary>
        private MediaTrackBar mediaTracker;
        List<SongAttachmentItem> attachments;

        private bool buttonsEnabled = false;
        /// <summary>
        /// Cleared by SetSeekingPosition while it moves the tracker, so TrackerValueChanged ignores
        /// tracker changes that come from playback rather than from the user.
        /// </summary>
        private bool canSeek = true;
        private int minVolume;
        /// <summary>
        /// Level, in device units, at which the running fade-in stops.
        /// </summary>
        private int fadeStopVolume = 0;
        /// <summary>
        /// largeChange, smallChange and minVolume are filled by CreateVolumeController and only
        /// read when the volume is controllable.
        /// </summary>
        private int largeChange;
        private int smallChange;
        /// <summary>
        /// Polls the player every 100 ms while playing to move the tracker and the time label;
        /// stopped on pause and stop.
        /// </summary>
        private Timer trackerTimer;
        private Timer fadeOutTimer;
        private Timer fadeInTimer;

        /// <summary>
        /// True once CreateVolumeController found a usable back end; the fade timers exist only
        /// when it is true, so every use of them is guarded by this flag.
        /// </summary>
        private bool volumeControllable = false;
        /// <summary>
        /// With isPaused this forms the play state: playing is isPlaying and not isPaused;
        /// pauseFile leaves isPlaying true and stopFile clears both.
        /// </summary>
        private bool isPlaying = false;
        private bool isPaused = false;

        /// <summary>
        /// Mixer back end; masterLine and waveLine stay null on the Core Audio path, where
        /// audioDevice is used instead.
        /// </summary>
        private Mixers mixers = null;
        private MixerLine masterLine = null;
        private MixerLine waveLine = null;

        /// <summary>
        /// Set while device-side volume or mute changes are copied into the slider, making
        /// SetLineVolume and SetLineMuted return early so the mirrored value is not written back to
        /// the device.
        /// </summary>
        private bool avoidEvents = false;

        /// <summary>
        /// Default multimedia render endpoint; non-null only on the Core Audio path, which
        /// GetMasterVolumeLevel uses to choose its branch.
        /// </summary>
        private MMDevice audioDevice = null;
        
        #endregion

        #region Constructors
        /// <summary>
        /// InitializeComponent must run first because CreateVolumeController may write to
        /// volumeControler1 on the mixer path.
        /// </summary>
        public MediaControler()
        {
            InitializeComponent();

            #region Show progress

            if (Common.Debug)
            {
                Logger.WriteToLog(Common.logFile, "Creating Media Controler.");
            }

            #endregion

            // Sets the range fields and one of the two back ends; the slider range below is copied
            // from what it chose.
            volumeControllable = CreateVolumeController();

            if (volumeControllable)
            {
                #region Show Progress

                if (Common.Debug)
                {
                    Logger.WriteToLog(Common.logFile, "Volume is controllable.");
                }

                #endregion

                // The range must be copied before VolumeLevel is set so the current level falls
                // inside it, e.g. 52428 on a 0..65535 mixer line.
                volumeControler1.LargeChange = largeChange;
                volumeControler1.SmallChange = smallChange;
                volumeControler1.MaxVolume = maxVolume;
                volumeControler1.MinVolume = minVolume;
                volumeControler1.TickFrequency = tickFrequency;
                // On Core Audio this is a 0..100 percentage; on the mixer path it is the master
                // line's raw volume, matching the range set just above.
                volumeControler1.VolumeLevel = GetMasterVolumeLevel();

                #region Show Progress

                if (Common.Debug)
                {
                    Logger.WriteToLog(Common.logFile, "Hooking up volume control events.");
                }

                #endregion

                // Slider moves and mute ticks are pushed to the device; the slider's own
                // AfterVolumeChanged is re-scaled and forwarded to this control's listeners.
                volumeControler1.tbVolume.ValueChanged += new EventHandler(volumeSliderValueChanged);
                volumeControler1.cbMute.CheckedChanged += new EventHandler(muteChanged);
                volumeControler1.AfterVolumeChanged += new VolumeControler.AfterVolumeChangedDelegate(volumeControler1_AfterVolumeChanged);

                volumeControler1.Visible = true;
                lblVolume.Visible = true;

                // Both fade timers tick every 100 ms, so fadeSteps ticks take five seconds.
                fadeOutTimer = new Timer();
                fadeOutTimer.Interval = 100;
                fadeOutTimer.Tick += new EventHandler(fadeOutTimer_Tick);
                btnFadeOut.Visible = true;

                fadeInTimer = new Timer();
                fadeInTimer.Interval = 100;
                fadeInTimer.Tick += new EventHandler(fadeInTimer_Tick);
                btnFadeIn.Visible = true;
            }
            else
            {
                #region Show Progress

                if (Common.Debug)
                {
                    Logger.WriteToLog(Common.logFile, "Volume is not controllable.");
                }

                #endregion

                // Without a volume back end the slider, its label and both fade buttons are
                // hidden, and the fade timers are never created.
                volumeControler1.Visible = false;
                lblVolume.Visible = false;
                btnFadeIn.Visible = false;
                btnFadeOut.Visible = false;
            }

            attachments = new List<SongAttachmentItem>();

            // Created on both paths, unlike the fade timers, because play, pause and stop always
            // use it.
            trackerTimer = new Timer();
            trackerTimer.Interval = 100;
            trackerTimer.Tick += new EventHandler(trackerTimer_Tick);

            // Starts blank; the time text appears on the first tracker tick or tracker move.
            durationLabel.Text = "";
            isPlaying = false;

            #region Show Progress

            if (Common.Debug)
            {
                Logger.WriteToLog(Common.logFile, "Finished setting up media controler.");
            }

            #endregion
        }

        #endregion

        #region Methods

        #region Private Methods

        /// <summary>
        /// Create the volume controller.
        /// </summary>
        private Boolean CreateVolumeController()
        {
            // Stays false unless a back end is fully set up; any exception is logged and leaves it
            // false, which disables volume control for the whole control.
            Boolean rtnValue = false;

            try
            {
                #region Show Progress

                if (Common.Debug)
                {
                    Logger.WriteToLog("Creating volume controller");
                }

                #endregion

                // Core Audio endpoint volume is used from Vista on; older systems fall back to the
                // WaveLib mixer lines.
                if (Common.IsVistaOrAbove)
                {
                    #region Show Progress

                    if (Common.Debug)
                    {
                        Logger.WriteToLog("OS is Vista or Above");
                    }

                    #endregion

                    MMDeviceEnumerator DevEnum = new MMDeviceEnumerator();
                    // Render flow with the multimedia role selects the default playback device.
                    audioDevice = DevEnum.GetDefaultAudioEndpoint(EDataFlow.eRender, ERole.eMultimedia);

                    if (audioDevice != null)
                    {
                        // Device-side changes, including ones made outside this program, arrive in
                        // AudioEndpointVolume_OnVolumeNotification.
                        audioDevice.AudioEndpointVolume.OnVolumeNotification += new AudioEndpointVolumeNotificationDelegate(AudioEndpointVolume_OnVolumeNotification);

                        // Core Audio levels are handled as 0..100 percentages, matching
                        // SetLineVolume's division by 100.
                        largeChange = 100;
                        smallChange = 10;
                        minVolume = 0;
                        maxVolume = 100;
                        tickFrequency = 10;
                        rtnValue = true;
                    }
                }
                else
                {
                    #region Show Progress

                    if (Common.Debug)
                    {
                        Logger.WriteToLog("OS is Xp or Prior");
                    }

                    #endregion

                    mixers = new Mixers();

                    if (mixers != null)
                    {
                        // Requires a playback mixer that reports at least one line before any user
                        // line is read.
                        Mixer thisMixer = mixers.Playback;
                        if(thisMixer != null && thisMixer.Lines != null && thisMixer.Lines.Count > 0)
                        {

                            // The first user line is treated as the master line; every mixer-path
                            // read and write of the level goes through it.
                            masterLine = mixers.Playback.UserLines[0];

                            if (masterLine != null)
                            {
                                // Mixer line changes arrive in mixer_MixerLineChanged, which
                                // mirrors the master line into the slider.
                                mixers.Playback.MixerLineChanged += new WaveLib.AudioMixer.Mixer.MixerLineChangeHandler(mixer_MixerLineChanged);

                                if (masterLine != null)
                                {
                                    // On this path the slider works in raw line units, with a
                                    // large change of 10000 and ticks every 6553 units.
                                    largeChange = 10000;
                                    smallChange = 6553;
                                    minVolume = -5000;
                                    maxVolume = 65535;
                                    tickFrequency = 6553;

                                    // Forces the second user line to uniform channels, full volume
                                    // and unmuted; from then on only the master line is changed.
                                    waveLine = mixers.Playback.UserLines[1];
                                    waveLine.Channel = Channel.Uniform;
                                    waveLine.Volume = maxVolume;
                                    waveLine.Mute = false;

                                    // Mute is enabled on the slider and copied from the line only
                                    // when the master line has a mute control.
                                    if (masterLine.ContainsMute)
                                    {
                                        volumeControler1.MuteEnabled = true;
                                        volumeControler1.Muted = masterLine.Mute;
                                    }

                                    rtnValue = true;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                String dbg = ex.Message;
                // Failures while opening either back end are logged and the control runs without
                // volume control.
                Logger.WriteToLog(Common.logFile, ex.Message);
            }

            return rtnValue;
        }

        /// <summary>
        /// Handle the volume audioEndpointVolume.OnVolumeNotification event.
        /// </summary>
        /// <param name="data"></param>
        void AudioEndpointVolume_OnVolumeNotification(AudioVolumeNotificationData data)
        {
            // Set before anything else so the slider and mute changes below are not sent back to
            // the device.
            avoidEvents = true;

            try
            {
                // Core Audio notifications can arrive off the UI thread; the call is re-posted
                // with BeginInvoke so the controls are touched only on the UI thread.
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new AudioEndpointVolumeNotificationDelegate(AudioEndpointVolume_OnVolumeNotification), new object[] { data });
                }
                else
                {
                    // MasterVolume is a 0..1 scalar; rounding to three decimals before the cast
                    // absorbs float error, e.g. 0.8 × 100 giving 79.9999 becomes 80.0 and then 80,
                    // while 45.6 still truncates to 45.
                    Single vol = (data.MasterVolume * 100);

                    Double d = (Double)vol;
                    d = Math.Round(d, 3);

                    int rtn = (int)d;

                    volumeControler1.VolumeLevel = rtn;
                    volumeControler1.Muted = data.Muted;

                    if (VolumeChanged != null)
                    {
                        VolumeChanged();
                    }

                    if (AfterVolumeChanged != null)
                    {
                        VolumeEventArgs v = new VolumeEventArgs();

                        // The IDs are filled only when an item is checked and its Tag is a
                        // SongAttachmentItem; otherwise listeners get the level alone.
                        if (SelectedAttachmentItem != null)
                        {
                            SongAttachmentItem attachment = SelectedAttachmentItem.Tag as SongAttachmentItem;

                            if (attachment != null)
                            {
                                v.SongAttachmentID = attachment.AttachmentID;
                                v.SongID = attachment.SongID;
                            }
                        }

                        // Read back from the slider, so listeners see the value as stored by the
                        // slider rather than the raw device scalar.
                        v.VolumeLevel = volumeControler1.VolumeLevel;

                        AfterVolumeChanged(this, v);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.WriteToLog(Common.logFile, ex.Message);
            }
            finally
            {
                avoidEvents = false;
            }
        }

        /// <summary>
        /// Track the volume changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void volumeControler1_AfterVolumeChanged(object sender, VolumeEventArgs e)
        {
            // Only runs when someone listens; then the slider's event args are enriched and
            // re-raised with this control's subscribers.
            if (AfterVolumeChanged != null)
            {
                if (SelectedAttachmentItem != null)
                {
                    SongAttachmentItem attachment = SelectedAttachmentItem.Tag as SongAttachmentItem;
                    
                    if (attachment != null)
                    {
                        e.SongID = attachment.SongID;
                        e.SongAttachmentID = attachment.AttachmentID;
                        // Moving the slider also overwrites the checked attachment's StartVolume
                        // in memory, as a percentage, e.g. 52428 on a 0..65535 line becomes 80.
                        attachment.StartVolume = getVolumeValue(e.VolumeLevel);
                    }
                }

                // Converts the args in place from device units to a percentage; on Core Audio the
                // value is unchanged.
                e.VolumeLevel = getVolumeValue(e.VolumeLevel);

                if (AfterVolumeChanged != null)
                {
                    AfterVolumeChanged(sender, e);
                }
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Raw path used by playFile; setting it directly does not check the matching menu item.
        /// </summary>
        public string FileName
        {
            get { return fileToPlay; }
            set { fileToPlay = value; }
        }

        /// <summary>
        /// Are there attachments for this instance of the media controler.
        /// </summary>
        public bool HasAttachments
        {
            get { return (attachments != null && attachments.Count > 0); }
        }

        /// <summary>
        /// One flag drives all eight transport panels; the fade code changes btnFadeIn and
        /// btnFadeOut individually afterwards, and setting this again re-enables both.
        /// </summary>
        public bool ButtonsEnabled
        {
            get { return buttonsEnabled; }
            set
            {
                buttonsEnabled = value;

                #region Buttons

                btnBeginning.Enabled = buttonsEnabled;
                btnRewind.Enabled = buttonsEnabled;
                btnPlayPause.Enabled = buttonsEnabled;
                btnForward.Enabled = buttonsEnabled;
                btnEnd.Enabled = buttonsEnabled;
                btnStop.Enabled = buttonsEnabled;
                btnFadeIn.Enabled = buttonsEnabled;
                btnFadeOut.Enabled = buttonsEnabled;

                #endregion
            }
        }

        /// <summary>
        /// Assigning a tracker subscribes TrackerValueChanged; no handler is removed from a
        /// previously assigned tracker, and each assignment adds one more subscription.
        /// </summary>
        public MediaTrackBar MediaTracker
        {
            get { return mediaTracker; }
            set
            {
                mediaTracker = value;

                if (mediaTracker != null)
                {
                    mediaTracker.ValueChanged += new MediaTrackBar.ValueChangedEventHandler(TrackerValueChanged);
                }
            }
        }

        /// <summary>
        /// Returns the displayed name, or null when the label is empty, as after
        /// clearAttachmentList.
        /// </summary>
        public string SelectedAttachmentName
        {
            get
            {
                if(!String.IsNullOrEmpty(lblCurrentFile.Text))
                {
                    return lblCurrentFile.Text;
                }

                return null;
            }
        }

        public string SelectedAttachmentFile
        {
            get
            {
                // Uses the checked menu item; null when none is checked.
                ToolStripItem item = SelectedAttachmentItem;

                if (item != null)
                {
                    return Convert.ToString(item.Tag);
                }

                return null;
            }
        }

        public ToolStripItem SelectedAttachmentItem
        {
            get
            {
                ToolStripItem item = null;

                // Returns the first checked item; checkAttachment keeps at most one checked. The
                // menu starts with a placeholder item whose Tag is null until clearAttachmentList
                // empties it, so Tag-based lookups skip it.
                if (cmAttachmentList.Items.Count > 0)
                {
                    for (int i = 0; i < cmAttachmentList.Items.Count; i++)
                    {
                        ToolStripItem itm = cmAttachmentList.Items[i];

                        if (itm != null && ((ToolStripMenuItem)itm).Checked)
                        {
                            item = itm;
                            break;
                        }
                    }
                }

                return item;
            }
        }

        /// <summary>
        /// Slider level as a percentage; on Core Audio or without a back end it equals VolumeLevel.
        /// </summary>
        public int DisplayVolume
        {
            get { return this.getVolumeValue(volumeControler1.VolumeLevel); }
        }

        /// <summary>
        /// Raw slider value in device units, e.g. 0..65535 on the mixer path.
        /// </summary>
        public int VolumeLevel
        {
            get { return volumeControler1.VolumeLevel; }
        }

        public bool Muted
        {
            get { return volumeControler1.Muted; }
        }

        /// <summary>
        /// Track the Master volume changed.
        /// </summary>
        /// <param name="mixer"></param>
        /// <param name="line"></param>
        void mixer_MixerLineChanged(Mixer mixer, MixerLine line)
        {
            // Mirrors the device into the slider; avoidEvents stops the resulting slider and mute
            // events from writing the values back.
            avoidEvents = true;

            try
            {
                // The master line is read whatever line raised the event, so any mixer line change
                // refreshes the master level.
                volumeControler1.VolumeLevel = masterLine.Volume;
                // The label shows a percentage, e.g. a line volume of 32767 on a 65535 line
                // displays "V: 50".
                this.lblVolume.Text = "V: " + Convert.ToString(getVolumeValue(masterLine.Volume));
                volumeControler1.Muted = line.Mute;

                if (VolumeChanged != null)
                {
                    VolumeChanged();
                }

                if (AfterVolumeChanged != null)
                {
                    VolumeEventArgs args = new VolumeEventArgs();

                    if (SelectedAttachmentItem != null)
                    {
                        SongAttachmentItem attachment = SelectedAttachmentItem.Tag as SongAttachmentItem;

                        if (attachment != null)
                        {
                            args.SongAttachmentID = attachment.AttachmentID;
                            args.SongID = attachment.SongID;
                        }
                    }

                    // Listeners get the percentage, not the raw line value.
                    args.VolumeLevel = getVolumeValue(masterLine.Volume);

                    AfterVolumeChanged(this, args);
                }
            }
            finally
            {
                avoidEvents = false;
            }
        }

        /// <summary>
        /// Track the Mute check on the volume control.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void muteChanged(object sender, EventArgs e)
        {
            // Ignored while avoidEvents is set, i.e. when the mute state was copied from the
            // device.
            this.SetLineMuted(volumeControler1.Muted);
        }

        /// <summary>
        /// Set the volume.
        /// </summary>
        /// <param name="volume"></param>
        private void SetLineVolume(Int32 volume)
        {
            // A value mirrored from the device is not written back; the slider's ValueChanged
            // during mirroring ends here.
            if (this.avoidEvents)
            {
                return;
            }

            try
            {
                #region Show Progress

                if (Common.Debug)
                {
                    Logger.WriteToLog("Setting line Volume to: " + volume.ToString());
                }

                #endregion

                if (volumeControllable)
                {
                    #region Show Progress

                    if (Common.Debug)
                    {
                        Logger.WriteToLog("Volume is controllable.");
                    }

                    #endregion

                    // Both branches clamp to the back end's range before writing, so fade steps
                    // may overshoot.
                    if (Common.IsVistaOrAbove)
                    {
                        #region Show Progress

                        if (Common.Debug)
                        {
                            Logger.WriteToLog("OS is Vista or Above");
                        }

                        #endregion

                        lblVolume.Text = "V: " + volume.ToString();
                        // Percentage to scalar: 80 becomes 0.8; rounding to three decimals trims
                        // float noise from the division.
                        Single normalized = ((Single)volume) / 100;

                        Double d = (Double)normalized;
                        d = Math.Round(d, 3);

                        normalized = (Single)d;

                        // Out-of-range input is clamped, e.g. 150 becomes 1.0 and −5 becomes 0.
                        if (normalized > 1)
                        {
                            normalized = 1;
                        }

                        if (normalized < 0)
                        {
                            normalized = 0;
                        }

                        try
                        {
                            audioDevice.AudioEndpointVolume.MasterVolumeLevelScalar = normalized;
                        }
                        catch (Exception ex)
                        {
                            Logger.WriteToLog(Common.logFile, ex.Message);

                            if (normalized < 0)
                            {
                                audioDevice.AudioEndpointVolume.MasterVolumeLevelScalar = 0;
                            }
                            else if (normalized > 1)
                            {
                                audioDevice.AudioEndpointVolume.MasterVolumeLevelScalar = 1;
                            }

                            String msg = ex.Message; 
                        }
                    }
                    else
                    {
                        #region Show Progress

                        if (Common.Debug)
                        {
                            Logger.WriteToLog("OS is Xp or prior" + Environment.NewLine +
                                                "Master Volume Min: " + masterLine.VolumeMin + Environment.NewLine + 
                                                "Master Volume Max: " + masterLine.VolumeMax);
                        }

                        #endregion

                        // Clamps to the line's own limits, so the slider minimum of −5000 is
                        // raised to the line's VolumeMin.
                        if (volume > masterLine.VolumeMax)
                        {
                            volume = masterLine.VolumeMax;
                        }

                        if (volume < masterLine.VolumeMin)
                        {
                            volume = masterLine.VolumeMin;
                        }

                        // Uniform channel writes one level to every channel of the master line.
                        masterLine.Channel = Channel.Uniform;
                        masterLine.Volume = volume;

                        // The label shows the percentage of the clamped raw value, e.g. 52428 on a
                        // 65535 line shows "V: 80".
                        Int32 calcVol = getVolumeValue(volume);
                        lblVolume.Text = "V: " + calcVol.ToString();
                    }

                    // Raised after every write, including each fade tick, but not when volume
                    // control is unavailable.
                    if (VolumeChanged != null)
                    {
                        #region Show Progress

                        if (Common.Debug)
                        {
                            Logger.WriteToLog("Firing VolumeChanged event.");
                        }

                        #endregion

                        VolumeChanged();
                    }
                }
                else
                {
                    #region Show Progress

                    if (Common.Debug)
                    {
                        Logger.WriteToLog("Volume is not controllable.");
                    }

                    #endregion
                }
            }
            catch (Exception ex)
            {
                String errorMessage = "Error setting volume.";
                errorMessage += (Environment.NewLine + Environment.NewLine + ex.Message);

                Logger.WriteToLog(Common.logFile, ex.Message);
            }
        }

        /// <summary>
        /// Set the muted state of the player.
        /// </summary>
        /// <param name="muted"></param>
        private void SetLineMuted(Boolean muted)
        {
            // As in SetLineVolume, a mute state mirrored from the device is not written back.
            if (this.avoidEvents)
            {
                return;
            }

            try
            {
                // Writes to whichever back end the constructor chose; errors are logged and the
                // slider keeps its checkbox state.
                if (volumeControllable)
                {
                    if (Common.IsVistaOrAbove)
                    {
                        audioDevice.AudioEndpointVolume.Mute = muted;
                    }
                    else
                    {
                        masterLine.Mute = muted;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.WriteToLog(Common.logFile, ex.Message);
            }
        }

        /// <summary>
        /// Change the player's volume.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void volumeSliderValueChanged(object sender, EventArgs e)
        {
            // Sends the raw slider value, already in device units for the active back end.
            this.SetLineVolume(volumeControler1.VolumeLevel);
        }

        /// <summary>
        /// Update the progress bar.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void TrackerValueChanged(object sender, EventArgs args)
        {
            // Only seeks for user moves; SetSeekingPosition clears canSeek while playback drives
            // the tracker.
            if(canSeek)
            {
                // Tracker steps back to player units, e.g. 90000 × 10000 = 900,000,000, which
                // PositionToTime shows as "01:30".
                Int64 currentPosition = ((Int64)mediaTracker.Value) * this.timeDivider;
                mediaPlayer.CurrentPosition = currentPosition;

                // With no clip loaded the label shows zero for both position and length.
                if (mediaPlayer.CurrentState != RadPlayState.Clear)
                {
                    durationLabel.Text = "P: " + PositionToTime(currentPosition) + "/" + this.PositionToTime(mediaPlayer.Duration);
                }
                else
                {
                    durationLabel.Text = "P: " + PositionToTime(0) + "/" + this.PositionToTime(0);
                }
            }

        }

        /// <summary>
        /// Play or Pause the song.
        /// </summary>
        public void PlayPause()
        {
            // Any failure is logged and reported in one message box; the finally block still
            // cancels running fades.
            try
            {
                SongAttachmentItem selected = (SongAttachmentItem)SelectedAttachmentItem.Tag;

                if (selected != null)
                {
                    // Each press, whether it plays or pauses, first resets the device to the
                    // checked attachment's StartVolume, converted from a percentage to device
                    // units.
                    SetLineVolume(getSystemVolumeValue(selected.StartVolume));

                    // Playing and not paused means pause; stopped or paused means play, where
                    // playFile resumes a paused clip instead of reopening it.
                    if ((isPlaying == true && isPaused == false))
                    {
                        pauseFile();
                        btnPlayPause.BackgroundImage = imageList1.Images["play_button_normal"];
                    }
                    else
                    {
                        playFile();
                        btnPlayPause.BackgroundImage = imageList1.Images["pause_button_normal"];

                    }
                }
            }
            catch (Exception ex)
            {
                Logger.WriteToLog(Common.logFile, ex.Message);
                MessageBox.Show("An error occurred playing attachment.");
            }
            finally
            {
                // Starting or pausing playback cancels any fade in progress; fade timers exist
                // only when the volume is controllable.
                if (volumeControllable)
                {
                    #region Cancel any fade in or out settings.

                    fadeInTimer.Stop();
                    fadeOutTimer.Stop();

                    #endregion
                }
            }
        }

        /// <summary>
        /// Clear all the elements in the list.
        /// </summary>
        public void clearAttachmentList()
        {
            // Wipe out all the items.
            cmAttachmentList.Items.Clear();

            // Reset the player back to beginning and disable it.
            this.lblCurrentFile.Text = "";
            // Labels are reset to bare prefixes rather than emptied.
            this.lblVolume.Text = Convert.ToString("V:");
            this.durationLabel.Text = Convert.ToString("P:");
            fileToPlay = "";

            // Disables the transport buttons before stopping; playback can resume only after
            // SelectAttachment re-enables them.
            ButtonsEnabled = false;
            // stopFile also resets the play state, the tracker timer and any fade.
            stopFile();
        }

        /// <summary>
        /// Add an item to the list.
        /// </summary>
        /// <param name="songAttachmentItem"></param>
        public void addAttachment(SongAttachmentItem songAttachmentItem)
        {
            // Make sure the file exists.
            if (songAttachmentItem != null && !String.IsNullOrEmpty(songAttachmentItem.PathToFile) && !String.IsNullOrEmpty(songAttachmentItem.AttachmentName))
            {
                // Attachments whose file is missing at add time, or with no path or name, are
                // skipped silently.
                if (File.Exists(songAttachmentItem.PathToFile))
                {
                    ToolStripMenuItem item = new ToolStripMenuItem();
                    item.Text = songAttachmentItem.AttachmentName;
                    // The SongAttachmentItem rides on the menu item's Tag; every lookup and
                    // selection reads it back from there.
                    item.Tag = songAttachmentItem;

                    cmAttachmentList.Items.Add(item);
                }
            }
        }

        #endregion

        #region File Methods
        /// <summary>
        /// Play a file.
        /// </summary>
        private void playFile()
        {
            // Does nothing when no file is selected; a missing file is reported by message box.
            if (!String.IsNullOrEmpty(this.fileToPlay))
            {
                if (File.Exists(this.fileToPlay))
                {
                    mediaPlayer.SuspendLayout();
                    // A paused clip is resumed in place, keeping its position; otherwise the file
                    // is opened and played from the start.
                    if (isPaused == true)
                    {
                        if (mediaPlayer.PlayClip() == true)
                        {
                            isPlaying = true;
                            isPaused = false;
                            btnPlayPause.BackgroundImage = imageList1.Images["pause_button_normal"];
                            trackerTimer.Start();
                        }
                        else
                        {
                            MessageBox.Show(this, mediaPlayer.GetLastError(), "Error running file");
                        }
                    }
                    else
                    {
                        if (mediaPlayer.OpenClip(this.fileToPlay) == true)
                        {
                            // Tracker range in milliseconds: a 180 s clip (1,800,000,000 units)
                            // gives a maximum of 180000.
                            mediaTracker.Maximum = (int)(mediaPlayer.Duration / timeDivider);
                            // Rewind and forward each move one percent of the clip, rounded up,
                            // e.g. ceil(180000 × 0.01) = 1800 steps, 1.8 seconds.
                            forwardAmt = Convert.ToInt32(Math.Ceiling(mediaTracker.Maximum * 0.01));
                            rewindAmt = forwardAmt;

                            if (mediaPlayer.PlayClip() == true)
                            {
                                isPlaying = true;
                                isPaused = false;
                                btnPlayPause.BackgroundImage = imageList1.Images["pause_button_normal"];
                                trackerTimer.Start();
                            }
                            else
                            {
                                // if for some reason the player failed to play the file, notify the interested party
                                // In this case this is unlikely to happen because we are already able to open the file)
                                Logger.WriteToLog("Failed to play file: " + this.fileToPlay + "." + Environment.NewLine + mediaPlayer.GetLastError());
                                MessageBox.Show(this, "Insure that the file is not copy protected.", "Error playing file.");
                            }
                        }
                        else
                        {
                            Logger.WriteToLog("Failed to play file: " + this.fileToPlay + "." + Environment.NewLine + mediaPlayer.GetLastError());
                            MessageBox.Show(this, "Insure that the file is not copy protected.", "Error playing file.");
                        }
                    }
                    mediaPlayer.ResumeLayout();
                }
                else
                {
                    MessageBox.Show(this.fileToPlay + " does not exist.");
                }
            }
        }

        /// <summary>
        /// Pause a file.
        /// </summary>
        private void pauseFile()
        {
            mediaPlayer.SuspendLayout();
            // A failed pause leaves isPaused false and the tracker timer running.
            if (mediaPlayer.PauseClip() == true)
            {
                // isPlaying stays true, so the next PlayPause call resumes through playFile's
                // paused branch.
                trackerTimer.Stop();
                isPaused = true;
                btnPlayPause.BackgroundImage = imageList1.Images["play_button_normal"];
            }
            else
            {
                MessageBox.Show(this, mediaPlayer.GetLastError(), "Error pausing file");
            }
            mediaPlayer.ResumeLayout();
        }

        /// <summary>
        /// Stop a file.
        /// </summary>
        private void stopFile()
        {
            try
            {
                // Stopping cancels any fade; the device level stays where the fade left it.
                if (volumeControllable)
                {
                    #region Cancel any fade in or out settings.

                    fadeInTimer.Stop();
                    fadeOutTimer.Stop();

                    #endregion
                }

                trackerTimer.Stop();

                if (mediaPlayer != null)
                {
                    // StopClip is called only for a paused or playing clip; a stopped or cleared
                    // player just has its flags and label reset.
                    if (mediaPlayer.CurrentState == RadPlayState.Paused || mediaPlayer.CurrentState == RadPlayState.Playing)
                    {
                        if (mediaPlayer.StopClip() != true)
                        {
                            MessageBox.Show(this, mediaPlayer.GetLastError(), "Error stopping file");
                        }
                    }
                }

                // Flags are reset even when StopClip fails, so the next play reopens the file from
                // the start.
                btnPlayPause.BackgroundImage = imageList1.Images["play_button_normal"];
                isPaused = false;
                isPlaying = false;

                if (mediaPlayer != null)
                {
                    // Moves the tracker to wherever the player reports after stopping, without
                    // seeking the player.
                    this.SetSeekingPosition(mediaPlayer.CurrentPosition);
                }

                durationLabel.Text = "";

            }
            catch (Exception ex)
            {
                Logger.WriteToLog(Common.logFile, ex.Message);
            }
        }

        private void fadeOut()
        {
            if (volumeControllable)
            {
                // Step size comes from the current level, so the fade reaches the bottom in about
                // fadeSteps ticks, e.g. 80 / 50 = 1 per tick on Core Audio, 52428 / 50 = 1048 on a
                // 65535 mixer line.
                int amount = GetMasterVolumeLevel();
                fadeAmount = (int)(amount / fadeSteps);

                if (fadeAmount == 0)
                {
                    fadeAmount = defaultFadeAmount;
                }

                // Fade-in stays disabled until this fade finishes; the tick handler swaps the
                // enabled states.
                btnFadeIn.Enabled = false;

                // Nothing happens without a volume back end, since the timer was never created.
                fadeOutTimer.Start();
            }
        }

        private void fadeOutTimer_Tick(object sender, EventArgs e)
        {
            int newValue = 0;

            if (volumeControllable)
            {
                // Re-reads the device on each tick, so a volume change made during the fade is
                // continued from.
                newValue = GetMasterVolumeLevel();

                // The last step may go below the lowest level; SetLineVolume clamps it, and the
                // final call below settles the level at zero.
                if (newValue > getSystemVolumeValue(0))
                {
                    newValue -= fadeAmount;
                    this.SetLineVolume(newValue);
                    this.lblVolume.Text = "V: " + Convert.ToString(newValue);
                }
                else
                {
                    // At the bottom the timer stops, fade-in is offered again and fade-out is
                    // disabled until a fade-in or ButtonsEnabled re-enables it.
                    fadeOutTimer.Stop();
                    btnFadeIn.Enabled = true;
                    btnFadeOut.Enabled = false;

                    // Ends at exactly zero, which SetLineVolume raises to VolumeMin on the mixer
                    // path.
                    this.SetLineVolume(0);
                }
            }
        }

        private void fadeIn()
        {
            if (volumeControllable)
            {
                // Drops the device to zero first, so the fade always climbs from silence.
                this.SetLineVolume(0);

                // Target is the checked attachment's StartVolume when above zero, else 80 percent.
                fadeStopVolume = defaultVolume;

                SongAttachmentItem songAttachmentItem = SelectedAttachmentItem.Tag as SongAttachmentItem;

                if ((songAttachmentItem != null) && (songAttachmentItem.StartVolume > 0))
                {
                    fadeStopVolume = songAttachmentItem.StartVolume;
                }

                fadeStopVolume = getSystemVolumeValue(fadeStopVolume);

                // E.g. a target of 60 gives 60 / 50 = 1 per tick, about six seconds at 100 ms; a
                // target below 50 gives 0 and falls back to 2.
                fadeAmount = (int)(fadeStopVolume / fadeSteps);

                if (fadeAmount == 0)
                {
                    fadeAmount = defaultFadeAmount;
                }

                // Fade-out stays disabled until this fade finishes.
                btnFadeOut.Enabled = false;
                fadeInTimer.Start();
            }
        }

        private void fadeInTimer_Tick(object sender, EventArgs e)
        {
            if (volumeControllable)
            {
                int newValue = GetMasterVolumeLevel();

                // Climbs by fadeAmount every 100 ms while the device level, re-read each tick, is
                // below the target.
                if (newValue < fadeStopVolume)
                {
                    if (newValue + fadeAmount > maxVolume)
                    {
                        newValue = maxVolume;
                    }
                    newValue += fadeAmount;
                    this.SetLineVolume(newValue);
                    this.lblVolume.Text = "V: " + Convert.ToString(newValue);
                }
                else
                {
                    // Once at or above the target, fade-out is offered again and fade-in disabled.
                    fadeInTimer.Stop();
                    btnFadeOut.Enabled = true;
                    btnFadeIn.Enabled = false;

                    // Settles on the exact target, since the last step may have passed it.
                    this.SetLineVolume(fadeStopVolume);
                }
            }
        }

        #endregion 

        /// <summary>
        /// Get the current volume level.
        /// </summary>
        /// <returns></returns>
        private int GetMasterVolumeLevel()
        {
            // Returns 0 when neither back end was set up.
            int rtn = 0;

            if (audioDevice != null)
            {
                // Scalar to percentage with the same three-decimal rounding and truncation as the
                // notification handler, e.g. 0.8 gives 80.
                Single vol = (audioDevice.AudioEndpointVolume.MasterVolumeLevelScalar * 100);

                Double d = (Double)vol;
                d = Math.Round(d, 3);

                int rtnVol = (int)d;

                rtn = rtnVol;
            }
            else if (masterLine != null)
            {
                // Mixer path returns raw line units, the same units getSystemVolumeValue produces.
                rtn = masterLine.Volume;
            }

            return rtn;
        }

        /// <summary>
        /// Get the system volume value.
        /// </summary>
        /// <param name="volume"></param>
        /// <returns></returns>
        private int getSystemVolumeValue(int volume)
        {
            // Converts a 0..100 percentage to device units; without a back end or on Core Audio
            // the value passes through unchanged.
            if (!volumeControllable)
            {
                return volume;
            }
            
            if (Common.IsVistaOrAbove)
            {
                return volume;   
            }

            // Scales by the line maximum, e.g. 80 × 65535 / 100 = 52428.
            double volume1 = ((double)volume * masterLine.VolumeMax);
            volume1 /= 100;

            if (volume1 < masterLine.VolumeMin)
            {
                volume1 = masterLine.VolumeMin;
            }

            if (volume1 > masterLine.VolumeMax)
            {
                volume1 = masterLine.VolumeMax;
            }

            // Rounds to the nearest unit after clamping to the line's limits.
            return (int)(Math.Round(volume1, 0));
        }

        /// <summary>
        /// get the volume percentage value.
        /// </summary>
        /// <param name="volume"></param>
        /// <returns></returns>
        private int getVolumeValue(int volume)
        {
            // Inverse of getSystemVolumeValue: device units back to a percentage, unchanged on
            // Core Audio or without a back end.
            if (!volumeControllable)
            {
                return volume;
            }

            if (Common.IsVistaOrAbove)
            {
                return volume;
            }

            // E.g. 52428 / 65535 × 100 = 80.0, returned as 80.
            double volume1 = ((double)volume) / ((double)masterLine.VolumeMax);
            volume1 *= 100;

            if (volume1 < masterLine.VolumeMin)
            {
                volume1 = masterLine.VolumeMin;
            }

            if (volume1 > masterLine.VolumeMax)
            {
                volume1 = masterLine.VolumeMax;
            }

            return (int)Math.Round(volume1, 0);
        }

        /// <summary>
        /// Handle the timer tick events.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void trackerTimer_Tick(object sender, EventArgs e)
        {
            // A clip that reaches its end reports Stopped; stopFile then resets the flags, button
            // image and labels.
            if (mediaPlayer.CurrentState == RadPlayState.Stopped)
            {
                this.stopFile();
            }
            else
            {
                // While playing, each 100 ms tick moves the tracker and label to the player's
                // position without seeking the player.
                long position = mediaPlayer.CurrentPosition;
                SetSeekingPosition(position);
                durationLabel.Text = "P:" + this.PositionToTime(position) + "/" + this.PositionToTime(mediaPlayer.Duration);
            }
        }

        /// <summary>
        /// Move the location of the current position.
        /// </summary>
        /// <param name="position"></param>
        private void SetSeekingPosition(Int64 position)
        {
            try
            {
                // canSeek is false only during this assignment, keeping TrackerValueChanged from
                // seeking the player back to the value it just reported.
                this.canSeek = false;
                // Player units to milliseconds, e.g. 900,000,000 / 10000 = 90000.
                Int32 currentPosition = (Int32)(position / timeDivider);
                mediaTracker.Value = currentPosition;
                this.canSeek = true;
            }
            catch (Exception ex)
            {
                Logger.WriteToLog(Common.logFile, ex.Message);
            }
        }

        /// <summary>
        /// Calculate the time for the position.
        /// </summary>
        /// <param name="position"></param>
        /// <returns></returns>
        private String PositionToTime(Int64 position)
        {
            // 10,000,000 units per second; e.g. 3,950,000,000 gives 395 s, which is 6 minutes 35
            // seconds.
            Int32 seconds = (Int32)(position / 10000000);
            Int32 minutes = seconds / 60;
            seconds = seconds % 60;

            // Both parts padded to two digits, giving "06:35"; minutes are not wrapped into hours,
            // so 65 minutes shows "65:00".
            return minutes.ToString().PadLeft(2, '0') + ":" + seconds.ToString().PadLeft(2, '0');
        }

        #endregion

        #region UI Events

        /// <summary>
        /// Play a file
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbPlay_Click(object sender, EventArgs e)
        {
            if ((isPlaying == true && isPaused == false))
            {
                pauseFile();
            }
            else
            {
                playFile();
            }
        }

        /// <summary>
        /// Stop a file.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbStop_Click(object sender, EventArgs e)
        {
            stopFile();
        }

        /// <summary>
        /// Fade out the song.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbFadeOut_Click(object sender, EventArgs e)
        {
            fadeOut();
        }

        /// <summary>
        /// Fade in the song.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbFadeIn_Click(object sender, EventArgs e)
        {
            fadeIn();
        }

        /// <summary>
        /// Catch a mouse hover over the play/pause button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pnlPlayButton_MouseHover(object sender, EventArgs e)
        {
            // Play/pause hover, leave and down handlers pick the pause image while playing and the
            // play image otherwise, each in the hover, normal or down variant from imageList1.
            if (isPlaying == true && isPaused == false)
            {
                this.btnPlayPause.BackgroundImage = imageList1.Images["pause_button_hover"];
            }
            else
            {
                this.btnPlayPause.BackgroundImage = imageList1.Images["play_button_hover"];
            }
        }

        /// <summary>
        /// Catch a mouse leave event on the play/pause button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pnlPlayButton_MouseLeave(object sender, EventArgs e)
        {
            if (isPlaying == true && isPaused == false)
            {
                this.btnPlayPause.BackgroundImage = imageList1.Images["pause_button_normal"];
            }
            else
            {
                this.btnPlayPause.BackgroundImage = imageList1.Images["play_button_normal"];
            }
        }

        /// <summary>
        /// Catch a button down event on the play/pause button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pnlPlayButton_MouseDown(object sender, MouseEventArgs e)
        {
            if (isPlaying == true && isPaused == false)
            {
                this.btnPlayPause.BackgroundImage = imageList1.Images["pause_button_down"];
            }
            else
            {
                this.btnPlayPause.BackgroundImage = imageList1.Images["play_button_down"];
            }
        }

        /// <summary>
        /// Catch the click event on the play/pause button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pnlPlayButton_Click(object sender, EventArgs e)
        {
            // Clicking the panel goes through PlayPause, which also applies the start volume and
            // cancels fades.
            this.PlayPause();
        }

        /// <summary>
        /// Display the context menu of all the song attachments.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSelectAttachment_Click(object sender, EventArgs e)
        {
            #region Derive screen position

            // Screen point for the attachment menu, which opens upward and to the left of it.
            Point pnt = new Point();

            // Find the panel control on the panel.
            Control[] bottomPanel = ParentForm.Controls.Find("pnlBottom", true);

            // Looks for exactly one control named pnlBottom anywhere on the parent form; any other
            // count uses the form-size fallback.
            if (bottomPanel != null && bottomPanel.Length == 1)
            {
                Panel bp = (Panel)(bottomPanel[0]);

                if (bp != null)
                {
                    // Adds the panel's, this control's and the button's offsets, e.g. panel at (0,
                    // 500), control at (300, 5) and button at (234, 4) give (534, 509).
                    int x = bp.Location.X + this.Location.X + this.btnSelectAttachment.Location.X;
                    int y = bp.Location.Y + this.Location.Y + this.btnSelectAttachment.Location.Y;
                    pnt = new Point(x, y);
                }
                else
                {
                    // Fallback places the menu near the form's bottom-right corner, e.g. a 181×26
                    // menu on an 800×600 form gives (599, 554).
                    pnt = new Point(this.ParentForm.Width - (cmAttachmentList.Width + 20), this.ParentForm.Height - (cmAttachmentList.Height + 20));
                }
            }
            else
            {
                pnt = new Point(this.ParentForm.Width - (cmAttachmentList.Width + 20), this.ParentForm.Height - (cmAttachmentList.Height + 20));
            }

            #endregion

            // Opens above and to the left of the computed point.
            cmAttachmentList.Show(pnt, ToolStripDropDownDirection.AboveLeft);
        }

        /// <summary>
        /// Deselect all the attachments except the clicked one.
        /// </summary>
        /// <param name="clickedAttachment"></param>
        private void checkAttachment(ToolStripMenuItem clickedAttachment)
        {
            try
            {
                // Radio-style check: only the clicked item ends up checked, which
                // SelectedAttachmentItem relies on.
                if (cmAttachmentList != null && cmAttachmentList.Items.Count > 0)
                {
                    for (int x = 0; x < cmAttachmentList.Items.Count; x++)
                    {
                        ToolStripMenuItem item = (ToolStripMenuItem)cmAttachmentList.Items[x];

                        if (item == clickedAttachment)
                        {
                            item.Checked = true;
                        }
                        else
                        {
                            item.Checked = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.WriteToLog(Common.logFile, ex.Message);
            }
        }

        public Boolean SelectAttachment(Int32 index)
        {
            Boolean success = false;

            if (cmAttachmentList.Items.Count > 0)
            {
                // Selects by menu position; the item is passed on to the overload that does the
                // stopping, loading and checking.
                ToolStripItem item = cmAttachmentList.Items[index];
                success = SelectAttachment(item);
            }

            return success;
        }

        public Boolean SelectAttachment(String attachmentFileName)
        {
            Boolean success = false;

            if (cmAttachmentList.Items.Count > 0)
            {
                for (int i = 0; i < cmAttachmentList.Items.Count; i++)
                {
                    ToolStripItem item = cmAttachmentList.Items[i];
                    SongAttachmentItem attachment = (SongAttachmentItem)item.Tag;

                    // Matches the full path with case-sensitive string equality; the first match
                    // is selected by its index.
                    if (attachment != null && attachment.PathToFile == attachmentFileName)
                    {
                        success = this.SelectAttachment(i);
                        break;
                    }
                }
            }

            return success;
        }

        public Boolean SelectAttachmentByID(Int32 attachmentID)
        {
            Boolean success = false;

            if (cmAttachmentList.Items.Count > 0)
            {
                for (int i = 0; i < cmAttachmentList.Items.Count; i++)
                {
                    ToolStripItem item = cmAttachmentList.Items[i];
                    SongAttachmentItem attachment = (SongAttachmentItem)item.Tag;

                    // Same as the path overload but matches on AttachmentID; the first item with
                    // that ID wins.
                    if (attachment != null && attachment.AttachmentID == attachmentID)
                    {
                        success = this.SelectAttachment(i);
                        break;
                    }
                }
            }

            return success;
        }

        public Boolean SelectAttachment(ToolStripItem selectedAttachment)
        {
            Boolean success = false;

            #region stop to player

            // Any playback stops before checking the new item, even if the selection then fails.
            this.stopFile();

            #endregion

            if (selectedAttachment != null)
            {
                SongAttachmentItem song = (SongAttachmentItem)selectedAttachment.Tag;

                if (song != null)
                {
                    if (!String.IsNullOrEmpty(song.PathToFile))
                    {
                        if (System.IO.File.Exists(song.PathToFile))
                        {
                            #region Set the selected player.

                            // Rewinds the tracker for the new file; MediaTracker must be set by
                            // now.
                            this.mediaTracker.Value = 0;
                            this.fileToPlay = song.PathToFile;
                            this.lblCurrentFile.Text = selectedAttachment.Text;
                            // StartVolume is stored as a percentage and converted to device units
                            // before being applied.
                            Int32 volNo = getSystemVolumeValue(song.StartVolume);
                            this.SetLineVolume(volNo);
                            // Applies the attachment's stored mute state to the slider.
                            this.volumeControler1.Muted = song.Muted;

                            #endregion

                            // Buttons are enabled only for a selection whose file exists; each
                            // failure path shows a message and returns false.
                            this.ButtonsEnabled = true;

                            #region Check selected item.

                            // Checking comes last, so SelectedAttachmentItem reports the new item
                            // only after a successful selection.
                            this.checkAttachment((ToolStripMenuItem)selectedAttachment);

                            #endregion

                            success = true;
                        }
                        else
                        {
                            MessageBox.Show("The file: " + song.PathToFile + " does not exist.");
                        }
                    }
                    else
                    {
                        MessageBox.Show("No file specified to select.");
                    }

                }
                else
            {
                MessageBox.Show("The song attachment is empty.");
            }
            }

            return success;
        }

        /// <summary>
        /// Select the item clicked on.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmAttachmentList_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // A running or paused clip stops before the new item is loaded; SelectAttachment stops
            // again, which is harmless.
            if (isPlaying == true || isPaused == true)
            {
                stopFile();
            }
            
            // The clicked item is loaded and checked; failures are reported by message box.
            SelectAttachment(e.ClickedItem);
        }

        private void btnBeginning_MouseDown(object sender, MouseEventArgs e)
        {
            // Each of these handlers swaps one transport panel's background between the down,
            // hover and normal images keyed in imageList1; the rrr images belong to btnBeginning
            // and the fff images to btnEnd.
            this.btnBeginning.BackgroundImage = imageList1.Images["rrr_button_down"];
        }

        private void btnBeginning_MouseHover(object sender, EventArgs e)
        {
            this.btnBeginning.BackgroundImage = imageList1.Images["rrr_button_hover"];
        }

        private void btnBeginning_MouseLeave(object sender, EventArgs e)
        {
            this.btnBeginning.BackgroundImage = imageList1.Images["rrr_button_normal"];
        }

        private void btnRewind_MouseDown(object sender, MouseEventArgs e)
        {
            this.btnRewind.BackgroundImage = imageList1.Images["rewind_button_down"];
        }

        private void btnRewind_MouseHover(object sender, EventArgs e)
        {
            this.btnRewind.BackgroundImage = imageList1.Images["rewind_button_hover"];
        }

        private void btnRewind_MouseLeave(object sender, EventArgs e)
        {
            this.btnRewind.BackgroundImage = imageList1.Images["rewind_button_normal"];
        }

        private void btnForward_MouseDown(object sender, MouseEventArgs e)
        {
            this.btnForward.BackgroundImage = imageList1.Images["ff_button_down"];
        }

        private void btnForward_MouseHover(object sender, EventArgs e)
        {
            this.btnForward.BackgroundImage = imageList1.Images["ff_button_hover"];
        }

        private void btnForward_MouseLeave(object sender, EventArgs e)
        {
            this.btnForward.BackgroundImage = imageList1.Images["ff_button_normal"];
        }

        private void btnEnd_MouseDown(object sender, MouseEventArgs e)
        {
            this.btnEnd.BackgroundImage = imageList1.Images["fff_button_down"];
        }

        private void btnEnd_MouseHover(object sender, EventArgs e)
        {
            this.btnEnd.BackgroundImage = imageList1.Images["fff_button_hover"];
        }

        private void btnEnd_MouseLeave(object sender, EventArgs e)
        {
            this.btnEnd.BackgroundImage = imageList1.Images["fff_button_normal"];
        }

        private void btnStop_MouseDown(object sender, MouseEventArgs e)
        {
            this.btnStop.BackgroundImage = imageList1.Images["stop_button_down"];
        }

        private void btnStop_MouseHover(object sender, EventArgs e)
        {
            this.btnStop.BackgroundImage = imageList1.Images["stop_button_hover"];
        }

        private void btnStop_MouseLeave(object sender, EventArgs e)
        {
            this.btnStop.BackgroundImage = imageList1.Images["stop_button_normal"];
        }

        private void btnFadeIn_MouseDown(object sender, MouseEventArgs e)
        {
            this.btnFadeIn.BackgroundImage = imageList1.Images["fadeIn_button_down"];
        }

        private void btnFadeIn_MouseHover(object sender, EventArgs e)
        {
            this.btnFadeIn.BackgroundImage = imageList1.Images["fadeIn_button_hover"];
        }

        private void btnFadeIn_MouseLeave(object sender, EventArgs e)
        {
            this.btnFadeIn.BackgroundImage = imageList1.Images["fadeIn_button_normal"];
        }

        private void btnFadeOut_MouseDown(object sender, MouseEventArgs e)
        {
            this.btnFadeOut.BackgroundImage = imageList1.Images["fadeOut_button_down"];
        }

        private void btnFadeOut_MouseHover(object sender, EventArgs e)
        {
            this.btnFadeOut.BackgroundImage = imageList1.Images["fadeOut_button_hover"];
        }

        private void btnFadeOut_MouseLeave(object sender, EventArgs e)
        {
            this.btnFadeOut.BackgroundImage = imageList1.Images["fadeOut_button_normal"];
        }

        private void btnBeginning_Click(object sender, EventArgs e)
        {
            // Rewinding by the whole tracker range returns to the start.
            mediaTracker.Rewind(mediaTracker.Maximum);

            // Going to the start also cancels any running fade.
            if (volumeControllable)
            {
                #region Cancel any fade in or out settings.

                fadeInTimer.Stop();
                fadeOutTimer.Stop();

                #endregion
            }
        }

        private void btnRewind_Click(object sender, EventArgs e)
        {
            // Moves back by rewindAmt tracker steps, one percent of the clip once a file has
            // opened, 10 steps before that.
            mediaTracker.Rewind(rewindAmt);
        }

        private void btnForward_Click(object sender, EventArgs e)
        {
            // Moves forward by forwardAmt steps, computed with rewindAmt when the file opened.
            mediaTracker.FastForward(forwardAmt);
        }

        private void btnEnd_Click(object sender, EventArgs e)
        {
            // Forward by the whole range goes to the end of the tracker.
            mediaTracker.FastForward(mediaTracker.Maximum);
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            this.stopFile();
        }

        private void tsmSaveAsStartVolume_Click(object sender, EventArgs e)
        {
            // Null when no item is checked or its Tag is not a SongAttachmentItem.
            SongAttachmentItem attachedSong = SelectedAttachmentItem != null ? SelectedAttachmentItem.Tag as SongAttachmentItem : null;

            if (attachedSong != null)
            {
                // Stores the slider's level as a percentage, together with the mute state.
                attachedSong.StartVolume = getVolumeValue(volumeControler1.VolumeLevel);
                attachedSong.Muted = volumeControler1.Muted;
            }

            // Raised even when no attachment is checked, in which case listeners receive null.
            if (SetStartVolume != null)
            {
                SetStartVolume(sender, e, attachedSong);
            }
        }

        #endregion
    }
}
