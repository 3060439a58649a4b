using System;
using System.Windows.Forms;
using System.Drawing;
using alraFen.liveChord.liveLib.Classes;

namespace alraFen.liveChord.UI.Controls
{
    public partial class Metronome : UserControl
    {
        public Metronome()
        {
            InitializeComponent();
            // The beat timer. Start sets its interval from BeatsPerMinute.
            metronomeTimer = new System.Windows.Forms.Timer();
            metronomeTimer.Tick += new EventHandler(metronomeTimer_Tick);
            metronomeTimer2 = new System.Windows.Forms.Timer();
            // The flash timer keeps the light on for 100 ms of each beat. It stops itself after
            // one tick.
            metronomeTimer2.Interval = 100;
            metronomeTimer2.Tick += new EventHandler(metronomeTimer2_Tick); 
        }

        private void Metronome_Load(object sender, EventArgs e)
        {

        }

        #region  PROPERTIES

        /// <summary>
        /// Start and Stop act only when this is true. A secondary's light is driven by its master's
        /// TurnOn and TurnOff.
        /// </summary>
        public bool IsMaster
        {
            set
            {
                isMaster = value;
            }
            get
            {
                return isMaster;
            }
        }
        public int BeatsPerMinute
        {
            get { return _beatsPerMinute; }
            // A running timer keeps its old interval until Start is called again.
            set
            {
                _beatsPerMinute = value;
                this.lblBPM.Text = Utils.getStringValue(_beatsPerMinute) + " bpm";
            }
        }

        /// <summary>
        /// This is stored only as label text and is not used for beat timing.
        /// </summary>
        public string Timing
        {
            get { return this.lblTiming.Text; }
            set { this.lblTiming.Text = value; }
        }

        public Color LightColorOn
        {
            get { return this.lightColorOn; }
            set { this.lightColorOn = value; }
        }

        public Color LightColorOff
        {
            get { return this.lightColorOff; }
            set { this.lightColorOff = value; }
        }
        #endregion PROPERTIES

        #region METHODS

        /// <summary>
        /// Adds a secondary metronome which will be synchronized with this metronome
        /// </summary>
        /// <param name="metronome"></param>
        public void AddSecondaryMetronome(Metronome metronome)
        {
            try
            {
                // Duplicates are not rejected, and Remove drops only the first occurrence.
                secondaryMetronomes.Add(metronome);
            }
            catch (Exception ex)
            {
                liveLib.Classes.Logger.WriteToLog(ex);
            }
        }

        /// <summary>
        /// Removes the secondary metronome with which this metronome was 
        /// synchronized.
        /// </summary>
        /// <param name="metronome"></param>
        public void RemoveSecondaryMetronome(Metronome metronome)
        {
            try
            {
                secondaryMetronomes.Remove(metronome);
            }
            catch (Exception ex)
            {
                liveLib.Classes.Logger.WriteToLog(ex);
            }
        }

        /// <summary>
        /// Clears all secondary metronomes
        /// </summary>
        public void ClearSecondaryMetronomes()
        {
            secondaryMetronomes.Clear();
        }

        /// <summary>
        /// Starts the metronome. The beat iteration will be exectued at regular intervals,
        /// acording to value of the BeatsPerMinute property. For example if the value of
        /// this property is 120, the metronome will have the rate of 120 beats per mintue,
        /// which means one beat every 500 milliseconds.
        /// </summary>
        public void Start()
        {
            if (isMaster)
            {
                // For example, 96 bpm gives 60 / 96 = 0.625 s, or 625 ms, and 120 bpm gives 500
                // ms. BeatsPerMinute must be positive, since Timer.Interval must be greater than
                // zero.
                double t = 60.00 / _beatsPerMinute; //interval in seconds
                double i = (t * 1000); //interval in milliseconds
                int interval = Utils.getInt32Value(Math.Round(i));
                metronomeTimer.Interval = interval;
                // The first tick, and so the first flash, comes one full interval after Start.
                metronomeTimer.Start();
            }            
        }

        /// <summary>
        /// Stops the metronome
        /// </summary>
        public void Stop()
        {
            if (isMaster)
            {
                // A flash already under way may still tick once afterwards and turn this light and
                // the secondary lights off.
                metronomeTimer.Stop();
                this.light.BackColor = this.lightColorOff;
            }
        }

        /// <summary>
        /// Turns the light with the LightColorOn color.
        /// This allows to turn on the metronome's light from another
        /// metronome which may be the master.
        /// </summary>
        public void TurnOn()
        {
            this.light.BackColor = this.lightColorOn;
        }

        /// <summary>
        /// Turns off the light with the LightColorOff color.
        /// This allows to turn off the metronome's light from another
        /// metronome which may be the master.
        /// </summary>
        public void TurnOff()
        {
            this.light.BackColor = this.lightColorOff;
        }
        #endregion METHODS

        #region EVENTS
        System.Windows.Forms.Timer metronomeTimer;
        System.Windows.Forms.Timer metronomeTimer2;

        private void metronomeTimer_Tick(object sender, EventArgs e)
        {
            this.light.BackColor = this.lightColorOn;
            // Secondaries are lit in the same tick, so every light turns on together.
            for (int i = 0; i < secondaryMetronomes.Count; i++)
                secondaryMetronomes[i].TurnOn();
            // Below 600 bpm the 100 ms flash ends before the next beat.
            metronomeTimer2.Start();
        }

        private void metronomeTimer2_Tick(object sender, EventArgs e)
        {
            this.light.BackColor = this.lightColorOff;
            for (int i = 0; i < secondaryMetronomes.Count; i++)
                secondaryMetronomes[i].TurnOff();

            metronomeTimer2.Stop();
        }
        #endregion EVENTS
    }
}
