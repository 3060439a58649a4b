using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using alraFen.liveChord.liveLib.Classes;

namespace alraFen.liveChord.UI.Controls
{
    /// <summary>
    /// One song of the set list: shows the song title on a shaded face running from
    /// BackColorLight at the top to BackColor at the bottom, and raises SongItemClicked with the
    /// song when clicked.
    /// </summary>
    public class SongListButton : Button
    {
        public delegate void SongItemDelegate(object sender, EventArgs e, Song song);
        public event SongItemDelegate SongItemClicked;

        private Song song;
        private Color backColorLight = Color.FromArgb(83, 87, 98);
        private bool glassy = true;

        public SongListButton(Song song)
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
                          ControlStyles.ResizeRedraw, true);
            this.BackColor = Color.FromArgb(53, 57, 66);
            this.ForeColor = Color.White;
            this.TheSong = song;
        }

        /// <summary>
        /// The song shown; setting it shows its title.
        /// </summary>
        public Song TheSong
        {
            get { return song; }
            set
            {
                song = value;
                this.Text = (song != null) ? song.Title : "";
                this.Invalidate();
            }
        }

        /// <summary>
        /// The colour at the top of the face; BackColor is the colour at the bottom.
        /// </summary>
        public Color BackColorLight
        {
            get { return backColorLight; }
            set { backColorLight = value; this.Invalidate(); }
        }

        /// <summary>
        /// Draws a light band over the upper half of the face.
        /// </summary>
        public bool Glassy
        {
            get { return glassy; }
            set { glassy = value; this.Invalidate(); }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);

            if (SongItemClicked != null)
            {
                SongItemClicked(this, e, song);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle r = this.ClientRectangle;

            if ((r.Width < 1) || (r.Height < 1))
            {
                return;
            }

            using (LinearGradientBrush brush = new LinearGradientBrush(r, backColorLight, this.BackColor, LinearGradientMode.Vertical))
            {
                g.FillRectangle(brush, r);
            }

            if (glassy && (r.Height > 1))
            {
                Rectangle upper = new Rectangle(r.X, r.Y, r.Width, r.Height / 2);
                using (LinearGradientBrush glass = new LinearGradientBrush(upper, Color.FromArgb(120, Color.White), Color.FromArgb(30, Color.White), LinearGradientMode.Vertical))
                {
                    g.FillRectangle(glass, upper);
                }
            }

            using (Pen border = new Pen(ControlPaint.Dark(this.BackColor, 0.2f)))
            {
                g.DrawRectangle(border, 0, 0, r.Width - 1, r.Height - 1);
            }

            Rectangle content = Rectangle.Inflate(r, -4, -2);

            if ((this.ImageList != null) && (this.ImageIndex >= 0) && (this.ImageIndex < this.ImageList.Images.Count))
            {
                Image image = this.ImageList.Images[this.ImageIndex];
                Rectangle imageRect = GlassButton.AlignRectangle(content, image.Size, this.ImageAlign);
                g.DrawImage(image, imageRect);
            }

            // Light faces, such as the selected item's, get dark text; dark faces keep ForeColor.
            Color face = this.BackColor;
            int brightness = (face.R * 299 + face.G * 587 + face.B * 114) / 1000;
            Color textColor = (brightness > 140) ? Color.Black : this.ForeColor;

            TextRenderer.DrawText(g, this.Text, this.Font, content, textColor, GlassButton.TextFlags(this.TextAlign));
        }
    }
}
