/*
 * Wraps a 0 to 100 TrackBar and a mute CheckBox in one control, builds both in code, and passes
 * most of its properties straight through to them. A mouse-up or key-up on the slider raises
 * AfterVolumeChanged with the slider's current value. Listeners therefore hear once, when the user
 * lets go, rather than on every step of the drag.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using media_player.Events;

namespace alraFen.liveChord.UI.Controls
{
    /// <summary>
    /// The volume slider and mute box of the media player. The owner listens to tbVolume and
    /// cbMute directly; AfterVolumeChanged is raised when the user lets go of the slider.
    /// </summary>
    public class VolumeControler : UserControl
    {
        public delegate void AfterVolumeChangedDelegate(object sender, VolumeEventArgs e);
        public event AfterVolumeChangedDelegate AfterVolumeChanged;

        /// <summary>
        /// Public fields, so the owner can hook the slider's and the box's own events directly.
        /// </summary>
        public TrackBar tbVolume;
        public CheckBox cbMute;

        public VolumeControler()
        {
            this.tbVolume = new TrackBar();
            this.cbMute = new CheckBox();
            this.SuspendLayout();

            this.cbMute.Dock = DockStyle.Left;
            // Docked left at 18 pixels wide, the mute box takes just enough room for the check
            // mark, and the slider fills the rest.
            this.cbMute.Width = 18;
            this.cbMute.Name = "cbMute";
            this.cbMute.TabIndex = 0;
            this.cbMute.CheckAlign = ContentAlignment.MiddleCenter;

            // Without this, the TrackBar would size its own height instead of taking the control's
            // 26 pixels.
            this.tbVolume.AutoSize = false;
            this.tbVolume.Dock = DockStyle.Fill;
            this.tbVolume.Name = "tbVolume";
            this.tbVolume.TabIndex = 1;
            this.tbVolume.TickStyle = TickStyle.None;
            this.tbVolume.Minimum = 0;
            this.tbVolume.Maximum = 100;
            this.tbVolume.MouseUp += new MouseEventHandler(tbVolume_MouseUp);
            this.tbVolume.KeyUp += new KeyEventHandler(tbVolume_KeyUp);

            this.Controls.Add(this.tbVolume);
            // The box, added last, is docked first and claims the left edge; the Fill slider then
            // gets the remaining space instead of lying under the box.
            this.Controls.Add(this.cbMute);
            this.Size = new Size(94, 26);
            this.ResumeLayout(false);
        }

        #region Properties

        /// <summary>
        /// The slider position; a level outside MinVolume..MaxVolume is held at the nearer end.
        /// </summary>
        [Category("Behavior"), DefaultValue(0)]
        public int VolumeLevel
        {
            get { return tbVolume.Value; }
            // TrackBar.Value throws when set outside Minimum..Maximum, so the value is clamped
            // first; with 0..100, 150 becomes 100 and -5 becomes 0.
            set { tbVolume.Value = Math.Max(tbVolume.Minimum, Math.Min(tbVolume.Maximum, value)); }
        }

        [Category("Behavior"), DefaultValue(false)]
        public bool Muted
        {
            get { return cbMute.Checked; }
            set { cbMute.Checked = value; }
        }

        [Category("Behavior"), DefaultValue(true)]
        public bool MuteEnabled
        {
            get { return cbMute.Enabled; }
            set { cbMute.Enabled = value; }
        }

        [Category("Behavior"), DefaultValue(100)]
        public int MaxVolume
        {
            get { return tbVolume.Maximum; }
            set { tbVolume.Maximum = value; }
        }

        [Category("Behavior"), DefaultValue(0)]
        public int MinVolume
        {
            get { return tbVolume.Minimum; }
            set { tbVolume.Minimum = value; }
        }

        [Category("Behavior")]
        public int LargeChange
        {
            get { return tbVolume.LargeChange; }
            set { tbVolume.LargeChange = value; }
        }

        [Category("Behavior")]
        public int SmallChange
        {
            get { return tbVolume.SmallChange; }
            set { tbVolume.SmallChange = value; }
        }

        [Category("Appearance")]
        public int TickFrequency
        {
            get { return tbVolume.TickFrequency; }
            set { tbVolume.TickFrequency = value; }
        }

        #endregion

        #region Events

        private void tbVolume_MouseUp(object sender, MouseEventArgs e)
        {
            // Raised on every mouse-up over the slider, even when the level did not change.
            OnAfterVolumeChanged();
        }

        private void tbVolume_KeyUp(object sender, KeyEventArgs e)
        {
            // Any key release raises it, so each arrow-key press gives one event when the key
            // comes up.
            OnAfterVolumeChanged();
        }

        /// <summary>
        /// Tells listeners the level the user settled on; the song and attachment IDs are left
        /// for the owner to fill in.
        /// </summary>
        protected virtual void OnAfterVolumeChanged()
        {
            // With no listeners, no arguments object is built.
            if (AfterVolumeChanged != null)
            {
                VolumeEventArgs args = new VolumeEventArgs();
                args.VolumeLevel = tbVolume.Value;
                AfterVolumeChanged(this, args);
            }
        }

        #endregion
    }
}
