using System.Drawing;

namespace alraFen.liveChord.UI.Controls
{
    partial class Metronome
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Metronome));
            this.light = new System.Windows.Forms.Panel();
            this.lblBPM = new System.Windows.Forms.Label();
            this.lblTiming = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // light
            // 
            this.light.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right)));
            this.light.BackColor = System.Drawing.Color.Lime;
            this.light.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.light.Location = new System.Drawing.Point(56, 4);
            this.light.Name = "light";
            this.light.Size = new System.Drawing.Size(16, 16);
            this.light.TabIndex = 0;
            // 
            // lblBPM
            // 
            this.lblBPM.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lblBPM.Font = new System.Drawing.Font("Arial", 7F);
            this.lblBPM.ForeColor = System.Drawing.Color.White;
            this.lblBPM.Location = new System.Drawing.Point(3, 1);
            this.lblBPM.Margin = new System.Windows.Forms.Padding(0);
            this.lblBPM.Name = "lblBPM";
            this.lblBPM.Size = new System.Drawing.Size(49, 20);
            this.lblBPM.TabIndex = 1;
            this.lblBPM.Text = "100 bpm";
            this.lblBPM.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTiming
            // 
            this.lblTiming.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTiming.Font = new System.Drawing.Font("Arial", 7F);
            this.lblTiming.ForeColor = System.Drawing.Color.White;
            this.lblTiming.Location = new System.Drawing.Point(74, 0);
            this.lblTiming.Margin = new System.Windows.Forms.Padding(0);
            this.lblTiming.Name = "lblTiming";
            this.lblTiming.Size = new System.Drawing.Size(35, 23);
            this.lblTiming.TabIndex = 2;
            this.lblTiming.Text = "14/14";
            this.lblTiming.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Metronome
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = (global::System.Drawing.Image)resources.GetObject("$this.BackgroundImage");
            this.Controls.Add(this.lblTiming);
            this.Controls.Add(this.lblBPM);
            this.Controls.Add(this.light);
            this.Name = "Metronome";
            this.Size = new System.Drawing.Size(110, 23);
            this.Load += new System.EventHandler(this.Metronome_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel light;
        private System.Windows.Forms.Label lblBPM;
        private System.Windows.Forms.Label lblTiming;
        private Color lightColorOn = Color.Green;
        private Color lightColorOff = Color.Black;
        private int _beatsPerMinute = 96;
        private bool isMaster = true;

        private System.Collections.Generic.List<Metronome> secondaryMetronomes = new System.Collections.Generic.List<Metronome>();
    }
}
