/*
 * Makes a UserControl into a 32x32 toolbar button whose background colour follows the mouse. The
 * picture box is anchored on all sides and sized like the control, so mouse input lands on it
 * rather than on the control. Its handlers swap BackColor between the normal, hover and down
 * colours and re-raise the matching mouse events on the control itself. A click is reported
 * through MouseClicked, raised on mouse-up.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using alraFen.liveChord.liveLib.Classes;

namespace alraFen.liveChord.UI.Controls
{
    /// <summary>
    /// This is a toolbar button with NORMAL, HOVER and DOWN states.
    /// </summary>
    public partial class ToolBarButton : UserControl
    {
        public ToolBarButton()
        {
            InitializeComponent();
        }

        [
        Category("Property Changed"),
        Description("Event raised when the button is clicked."),
        ]
        public event System.EventHandler MouseClicked;

        /// <summary>
        /// The null check skips raising when no handler is attached; being virtual, a derived class
        /// can extend or replace how the event is raised.
        /// </summary>
        protected virtual void OnMouseClicked(EventArgs e)
        {
            if (MouseClicked != null)
                MouseClicked(this, e);
        }

        [
        Browsable(true),
        EditorBrowsable(EditorBrowsableState.Always),
        Description("The visible image."),
        Category("Appearance"),
        DefaultValue(false)
        ]
        public Image Image
        {
            // Reads the picture box image directly, which the designer sets to the send_message
            // resource unless this property is assigned.
            get { return this.pictureBox1.Image; }
            set { this.pictureBox1.Image = value; }
        }

        /// The _normal image.
        [
        Browsable(true),
        EditorBrowsable(EditorBrowsableState.Always),
        Description("The normal state image."),
        Category("Appearance"),
        DefaultValue(false)
        ]
        public Image ImageNormal
        {
            get { return _NormalImage; }
            set { _NormalImage = value; }
        }

        [
        Browsable(true),
        EditorBrowsable(EditorBrowsableState.Always),
        Description("The hover state image."),
        Category("Appearance"),
        DefaultValue(false)
        ]
        public Image ImageHover
        {
            get { return _HoverImage; }
            set { _HoverImage = value; }
        }

        [
        Browsable(true),
        EditorBrowsable(EditorBrowsableState.Always),
        Description("The down state image."),
        Category("Appearance"),
        DefaultValue(false),
        ]
        public Image ImageDown
        {
            get { return _DownImage; }
            set { _DownImage = value; }
        }

        [
        Browsable(true),
        EditorBrowsable(EditorBrowsableState.Always),
        Description("The hover background color"),
        Category("Appearance"),
        DefaultValue("58, 62, 75"),
        ]
        public Color BackgroundColorNormal
        {
            // The default matches the BackColor the designer gives the control, so leaving the
            // button restores its first look.
            get { return _NormalBackgroundColor; }
            set { _NormalBackgroundColor = value; }
        }

        [
        Browsable(true),
        EditorBrowsable(EditorBrowsableState.Always),
        Description("The hover background color"),
        Category("Appearance"),
        DefaultValue("192, 192, 255"),
        ]
        public Color BackgroundColorHover
        {
            get { return _HoverBackgroundColor; }
            set { _HoverBackgroundColor = value; }
        }

        [
        Browsable(true),
        EditorBrowsable(EditorBrowsableState.Always),
        Description("The down background color"),
        Category("Appearance"),
        DefaultValue("Gray"),
        ]
        public Color BackgroundColorDown
        {
            get { return _DownBackgroundColor; }
            set { _DownBackgroundColor = value; }
        }

        [
        Browsable(true),
        EditorBrowsable(EditorBrowsableState.Always),
        Description("The tooltip text."),
        Category("Appearance"),
        DefaultValue("")
        ]
        public string ToolTipText
        {
            get { return _ToolTipText; }
            set { _ToolTipText = value; }
        }

        #region Events

        private void pictureBox1_MouseLeave(object sender, EventArgs e)
        {
            this.BackColor = _NormalBackgroundColor;
            // Forwarded because the picture box covers the whole control, so the control's own
            // MouseLeave subscribers would otherwise never be notified.
            base.OnMouseLeave(e);
        }

        private void pictureBox1_MouseEnter(object sender, EventArgs e)
        {
            // Hover colour only changes BackColor; no MouseEnter is re-raised on the control,
            // unlike leave, down and up.
            this.BackColor = _HoverBackgroundColor;
        }

        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            this.BackColor = _DownBackgroundColor;
            this.OnMouseDown(e);
        }

        private void pictureBox1_MouseUp(object sender, MouseEventArgs e)
        {
            // Returns to the hover colour rather than normal, since the pointer is usually still
            // over the button; a later MouseLeave sets normal.
            this.BackColor = _HoverBackgroundColor;
            // MouseClicked fires before OnMouseUp, so click subscribers run first, receiving the
            // MouseEventArgs as plain EventArgs.
            if (MouseClicked != null)
                MouseClicked(this, e);
            this.OnMouseUp(e);
        }
        #endregion

        private void pictureBox1_MouseHover(object sender, EventArgs e)
        {
            this.OnMouseHover(e);
        }
    }
}
