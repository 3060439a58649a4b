namespace alraFen.liveChord.UI.Forms
{
    partial class AboutForm
    {
        private System.ComponentModel.IContainer components;
        private Telerik.WinControls.UI.RadTitleBar radTitleBar1;
        private alraFen.liveChord.UI.Controls.GlassButton btnOK;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblAppVersion;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblDbVersion;
        private System.Windows.Forms.Label lblRegisteredProduct;
        private System.Windows.Forms.Label lblRegisteredOwner;
        private System.Windows.Forms.Label lblUserCount;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
