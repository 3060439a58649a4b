namespace alraFen.liveChord.UI.Forms
{
    partial class SongAttachmentEditorForm
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbAttachmentTypeName;
        private System.Windows.Forms.TextBox tbAttachmentTypeFile;
        private alraFen.liveChord.UI.Controls.GlassButton btnOK;
        private alraFen.liveChord.UI.Controls.GlassButton btnCancel;
        private alraFen.liveChord.UI.Controls.GlassButton btnOpenFile;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cbAttachmentType;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.ComboBox cbAttachmentFormat;
        private System.Windows.Forms.Label label4;
        private Telerik.WinControls.UI.RadTitleBar radTitleBar1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;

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
