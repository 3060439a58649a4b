using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace alraFen.liveChord.UI.Forms
{
    /// <summary>
    /// A borderless window that shows a short message over the display at a given point. With
    /// AutoHide set it hides itself Duration milliseconds after it is shown.
    /// </summary>
    public class MessagePopupForm : Form
    {
        private Label lblMessage;
        private Timer hideTimer;
        private bool autoHide = true;
        private int duration = 4000;

        public MessagePopupForm()
        {
            this.lblMessage = new Label();
            this.hideTimer = new Timer();
            this.SuspendLayout();

            this.lblMessage.Dock = DockStyle.Fill;
            this.lblMessage.BackColor = Color.Transparent;
            this.lblMessage.TextAlign = ContentAlignment.MiddleCenter;
            this.lblMessage.Font = new Font("Verdana", 16F, FontStyle.Bold);
            this.lblMessage.UseMnemonic = false;
            this.lblMessage.Name = "lblMessage";

            this.hideTimer.Tick += new EventHandler(hideTimer_Tick);

            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.Manual;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.BackColor = Color.Maroon;
            this.ForeColor = Color.White;
            this.Controls.Add(this.lblMessage);
            this.Name = "MessagePopupForm";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The text shown.
        /// </summary>
        public string Message
        {
            get { return lblMessage.Text; }
            set { lblMessage.Text = value; }
        }

        /// <summary>
        /// The colour behind the text.
        /// </summary>
        public Color BackgroundColor
        {
            get { return this.BackColor; }
            set { this.BackColor = value; }
        }

        /// <summary>
        /// How long the message stays, in milliseconds, when AutoHide is set.
        /// </summary>
        public int Duration
        {
            get { return duration; }
            set { duration = value; }
        }

        /// <summary>
        /// Hide the message once Duration has passed.
        /// </summary>
        public bool AutoHide
        {
            get { return autoHide; }
            set { autoHide = value; }
        }

        /// <summary>
        /// The popup does not take the focus from the display it covers.
        /// </summary>
        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        /// <summary>
        /// Shows the message with its top left corner at location. A new message while one is
        /// showing replaces it and starts the Duration again.
        /// </summary>
        public void Show(Point location)
        {
            hideTimer.Stop();

            this.Location = location;
            if (!this.Visible)
            {
                this.Show();
            }
            this.BringToFront();

            if (autoHide && (duration > 0))
            {
                hideTimer.Interval = duration;
                hideTimer.Start();
            }
        }

        private void hideTimer_Tick(object sender, EventArgs e)
        {
            hideTimer.Stop();
            this.Hide();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                hideTimer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
