/*
 * Shows the application's About dialog. The constructor fills the registration labels from the
 * pipe-separated `Common.liveChordLicense.ProductInfo` string. It fills the version labels from
 * the application's product version and `Common.DBVersion`, and then styles the title bar. OK and
 * Cancel only set `DialogResult`, which closes the form when it is shown modally.
 */
namespace alraFen.liveChord.UI.Forms
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using liveChord.UI.Controls;
    using alraFen.liveChord.liveLib.Classes;

    public partial class AboutForm : Form
    {
        public AboutForm()
        {
            InitializeComponent();
            InitForm();
        }

        ~AboutForm()
        {
        }

        private void InitForm()
        {
            if (Common.liveChordLicense != null)
            {
                string liveProductInfo = Common.liveChordLicense.ProductInfo;
                // Field 0 is shown as the owner, fields 1 and 2 are joined with a space as the
                // product, and an optional field 3 is the user count; for example "A|B|C" shows
                // owner A, product "B C" and user count 1.
                string[] liveProdInfo = liveProductInfo.Split('|');

                // With fewer than three fields the form counts as unregistered, and the user count
                // label keeps its designer text "User Count:".
                if (liveProdInfo != null 
                    && liveProdInfo.Length >= 3)
                {
                    lblRegisteredOwner.Text
                        = "Registered Owner: " + liveProdInfo[0];

                    lblRegisteredProduct.Text
                        = "Registered Product: " + liveProdInfo[1]
                        + " " + liveProdInfo[2];

                    // Only exactly four fields show a stored count, so a five-field string also
                    // falls back to "User Count: 1".
                    if (liveProdInfo.Length == 4)
                    {
                        lblUserCount.Text = "User Count: " + liveProdInfo[3];
                    }
                    else
                    {
                        lblUserCount.Text = "User Count: 1";
                    }
                }
                else
                {
                    lblRegisteredOwner.Text
                        = "Registered Owner: Not registered.";

                    lblRegisteredProduct.Text
                        = "Registered Product: Not registered.";
                }
            }
            else
            {
                lblRegisteredOwner.Text
                    = "Registered Owner: Not registered.";

                lblRegisteredProduct.Text
                    = "Registered Product: Not registered.";
            }

            Version cctrlProduct
                = new Version(Application.ProductVersion);

            lblAppVersion.Text = "Version: " + cctrlProduct.ToString();
            lblDbVersion.Text = "DB Version: " + Common.DBVersion;

            // The caption and the Silver colours are set on both the control and its title bar
            // element so the text and close button match the dark panel.
            this.radTitleBar1.Caption = "About liveChord";
            this.radTitleBar1.ForeColor = Color.Silver;
            this.radTitleBar1.TitleBarElement.ForeColor = Color.Silver;
            this.radTitleBar1.TitleBarElement.CloseButton.ForeColor = Color.Silver;
        }

        #region Windows Controls Events
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }
        #endregion
    }
}
