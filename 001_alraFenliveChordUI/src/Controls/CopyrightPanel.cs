using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace alraFen.liveChord.UI.Controls
{
    /// <summary>
    /// The status bar panel that shows the copyright text of the song on display.
    /// </summary>
    public class CopyrightPanel : Panel
    {
        private Label lblCopyright;

        public CopyrightPanel()
        {
            this.lblCopyright = new Label();
            this.lblCopyright.Dock = DockStyle.Fill;
            this.lblCopyright.BackColor = Color.Transparent;
            this.lblCopyright.TextAlign = ContentAlignment.MiddleLeft;
            this.lblCopyright.AutoEllipsis = true;
            this.lblCopyright.UseMnemonic = false;
            this.lblCopyright.Name = "lblCopyright";

            this.BackColor = Color.Transparent;
            this.ForeColor = Color.White;
            this.Controls.Add(this.lblCopyright);
        }

        /// <summary>
        /// The copyright text shown; null shows nothing.
        /// </summary>
        [Category("Appearance"), Description("The copyright text shown."), DefaultValue("")]
        public string Copyright
        {
            get { return this.lblCopyright.Text; }
            set { this.lblCopyright.Text = value; }
        }
    }
}
