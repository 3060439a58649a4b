/*
 * Keeps at most one start-up splash form in a static field. ShowSplashScreen creates and shows the
 * form, UdpateStatusText writes to its bottom label from any thread, and CloseForm closes it on
 * its own thread and clears the field.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace alraFen.liveChord.liveLib.Classes
{
    /// <summary>
    /// The start-up splash with a status line; the status calls do nothing while no splash is open.
    /// </summary>
    public class SplashScreen : Form
    {
        /// <summary>
        /// Null means that no splash is showing; the status and close calls check this first.
        /// </summary>
        static SplashScreen splash = null;
        Label lblStatus = new Label();

        public SplashScreen()
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ShowInTaskbar = false;
            this.Size = new Size(400, 250);
            this.BackColor = Common.normalBackColor;
            this.BackgroundImage = Properties.Resources.liveChord_Splash_Logo;
            this.BackgroundImageLayout = ImageLayout.Stretch;

            lblStatus.Dock = DockStyle.Bottom;
            lblStatus.ForeColor = Color.White;
            lblStatus.BackColor = Color.Transparent;
            this.Controls.Add(lblStatus);
        }

        public static void ShowSplashScreen()
        {
            splash = new SplashScreen();
            splash.Show();
            // Lets the form paint before the caller's start-up work takes over the thread.
            Application.DoEvents();
        }

        public static void CloseForm()
        {
            if (splash != null)
            {
                // Invoke runs Close on the form's thread and waits for it, and only then is the
                // field cleared.
                splash.Invoke(new MethodInvoker(splash.Close));
                splash = null;
            }
        }

        public static void UdpateStatusText(string text)
        {
            // Reading the static field once into a local keeps the checks and the label write on
            // the same form, even if CloseForm clears the field in between.
            SplashScreen current = splash;

            if (current == null || current.IsDisposed)
            {
                return;
            }

            // Data code also reports from worker threads; the label is set on the splash's thread.
            if (current.InvokeRequired)
            {
                // The call re-enters this method on the form's thread, where it checks disposal
                // again before setting the text.
                current.BeginInvoke(new Action<string>(UdpateStatusText), text);
                return;
            }

            current.lblStatus.Text = text;
            current.lblStatus.Refresh();
        }
    }
}
