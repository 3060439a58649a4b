using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace alraFen.liveChord.UI.Controls
{
    /// <summary>
    /// The direction the bar runs in.
    /// </summary>
    public enum Orientation
    {
        Horizontal,
        Vertical
    }

    /// <summary>
    /// The corners of the bar and the tracker.
    /// </summary>
    public enum CornerStyles
    {
        Square,
        Rounded
    }

    /// <summary>
    /// The end of the bar that stands for Maximum.
    /// </summary>
    public enum Poles
    {
        Left,
        Right,
        Top,
        Bottom
    }

    /// <summary>
    /// The seek bar of the media player: a bar from Minimum to Maximum with a tracker filled up to
    /// Value. Clicking or dragging on the bar moves Value there; every change of Value, from code
    /// or from the mouse, raises ValueChanged.
    /// </summary>
    public class MediaTrackBar : Control
    {
        public delegate void ValueChangedEventHandler(object sender, EventArgs args);
        public event ValueChangedEventHandler ValueChanged;

        private int minimum = 0;
        private int maximum = 100;
        private int currentValue = 0;
        private int trackerSize = 8;
        private Orientation barOrientation = Orientation.Horizontal;
        private CornerStyles controlCornerStyle = CornerStyles.Rounded;
        private Poles maximumValueSide = Poles.Right;
        private Color barColor = Color.DimGray;
        private Color barColor2 = Color.Gray;
        private Color barColor3 = Color.DimGray;
        private Color barBorderColor = Color.Black;
        private Color trackerColor = Color.LightGray;
        private Color trackerColor2 = Color.White;
        private Color trackerColor3 = Color.LightGray;
        private Color trackerBorderColor = Color.Gray;
        private bool dragging;

        public MediaTrackBar()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
                          ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
        }

        #region Properties

        [Category("Behavior"), DefaultValue(0)]
        public int Minimum
        {
            get { return minimum; }
            set
            {
                minimum = value;
                if (maximum < minimum)
                {
                    maximum = minimum;
                }
                this.Value = currentValue;
                this.Invalidate();
            }
        }

        [Category("Behavior"), DefaultValue(100)]
        public int Maximum
        {
            get { return maximum; }
            set
            {
                maximum = value;
                if (minimum > maximum)
                {
                    minimum = maximum;
                }
                this.Value = currentValue;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Held between Minimum and Maximum; a change raises ValueChanged.
        /// </summary>
        [Category("Behavior"), DefaultValue(0)]
        public int Value
        {
            get { return currentValue; }
            set
            {
                int newValue = Math.Max(minimum, Math.Min(maximum, value));
                if (newValue != currentValue)
                {
                    currentValue = newValue;
                    this.Invalidate();
                    OnValueChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// The thickness of the tracker across the bar, in pixels.
        /// </summary>
        [Category("Appearance"), DefaultValue(8)]
        public int TrackerSize
        {
            get { return trackerSize; }
            set { trackerSize = value; this.Invalidate(); }
        }

        [Category("Appearance")]
        public Orientation BarOrientation
        {
            get { return barOrientation; }
            set { barOrientation = value; this.Invalidate(); }
        }

        [Category("Appearance")]
        public CornerStyles ControlCornerStyle
        {
            get { return controlCornerStyle; }
            set { controlCornerStyle = value; this.Invalidate(); }
        }

        [Category("Behavior")]
        public Poles MaximumValueSide
        {
            get { return maximumValueSide; }
            set { maximumValueSide = value; this.Invalidate(); }
        }

        [Category("Appearance")]
        public Color BarColor
        {
            get { return barColor; }
            set { barColor = value; this.Invalidate(); }
        }

        [Category("Appearance")]
        public Color BarColor2
        {
            get { return barColor2; }
            set { barColor2 = value; this.Invalidate(); }
        }

        [Category("Appearance")]
        public Color BarColor3
        {
            get { return barColor3; }
            set { barColor3 = value; this.Invalidate(); }
        }

        [Category("Appearance")]
        public Color BarBorderColor
        {
            get { return barBorderColor; }
            set { barBorderColor = value; this.Invalidate(); }
        }

        [Category("Appearance")]
        public Color TrackerColor
        {
            get { return trackerColor; }
            set { trackerColor = value; this.Invalidate(); }
        }

        [Category("Appearance")]
        public Color TrackerColor2
        {
            get { return trackerColor2; }
            set { trackerColor2 = value; this.Invalidate(); }
        }

        [Category("Appearance")]
        public Color TrackerColor3
        {
            get { return trackerColor3; }
            set { trackerColor3 = value; this.Invalidate(); }
        }

        [Category("Appearance")]
        public Color TrackerBorderColor
        {
            get { return trackerBorderColor; }
            set { trackerBorderColor = value; this.Invalidate(); }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Moves Value towards Minimum by amount, stopping at Minimum.
        /// </summary>
        public void Rewind(int amount)
        {
            this.Value = (int)Math.Max((long)minimum, (long)currentValue - amount);
        }

        /// <summary>
        /// Moves Value towards Maximum by amount, stopping at Maximum.
        /// </summary>
        public void FastForward(int amount)
        {
            this.Value = (int)Math.Min((long)maximum, (long)currentValue + amount);
        }

        protected virtual void OnValueChanged(EventArgs e)
        {
            if (ValueChanged != null)
            {
                ValueChanged(this, e);
            }
        }

        private bool Horizontal
        {
            get { return barOrientation == Orientation.Horizontal; }
        }

        /// <summary>
        /// True when Maximum lies at the left or top end, so values grow towards the origin.
        /// </summary>
        private bool Reversed
        {
            get { return (maximumValueSide == Poles.Left) || (maximumValueSide == Poles.Top); }
        }

        private int Length
        {
            get { return Horizontal ? this.ClientSize.Width : this.ClientSize.Height; }
        }

        /// <summary>
        /// The value at a point on the bar.
        /// </summary>
        private int ValueAt(Point p)
        {
            int length = Length;
            if ((length <= 1) || (maximum <= minimum))
            {
                return minimum;
            }

            double pos = Horizontal ? p.X : p.Y;
            double fraction = Math.Max(0.0, Math.Min(1.0, pos / (length - 1)));
            if (Reversed)
            {
                fraction = 1.0 - fraction;
            }

            return minimum + (int)Math.Round(fraction * ((long)maximum - minimum));
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            if (e.Button == MouseButtons.Left)
            {
                dragging = true;
                this.Capture = true;
                this.Value = ValueAt(e.Location);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            if (dragging)
            {
                this.Value = ValueAt(e.Location);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            if (dragging)
            {
                dragging = false;
                this.Capture = false;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            Rectangle bar = new Rectangle(0, 0, this.ClientSize.Width - 1, this.ClientSize.Height - 1);
            if ((bar.Width < 1) || (bar.Height < 1))
            {
                return;
            }

            FillBar(g, bar, barColor, barColor2, barColor3, barBorderColor);

            // The tracker runs from the Minimum end to Value and is TrackerSize thick, centred
            // across the bar.
            double fraction = (maximum > minimum) ? ((double)currentValue - minimum) / ((double)maximum - minimum) : 0.0;
            Rectangle tracker;
            if (Horizontal)
            {
                int thickness = Math.Max(1, Math.Min(trackerSize, bar.Height + 1) - 1);
                int length = (int)Math.Round(fraction * bar.Width);
                int top = bar.Y + (bar.Height - thickness) / 2;
                tracker = Reversed ? new Rectangle(bar.Right - length, top, length, thickness) : new Rectangle(bar.X, top, length, thickness);
            }
            else
            {
                int thickness = Math.Max(1, Math.Min(trackerSize, bar.Width + 1) - 1);
                int length = (int)Math.Round(fraction * bar.Height);
                int left = bar.X + (bar.Width - thickness) / 2;
                tracker = Reversed ? new Rectangle(left, bar.Y, thickness, length) : new Rectangle(left, bar.Bottom - length, thickness, length);
            }

            if ((tracker.Width > 0) && (tracker.Height > 0))
            {
                FillBar(g, tracker, trackerColor, trackerColor2, trackerColor3, trackerBorderColor);
            }
        }

        /// <summary>
        /// Fills a rectangle with a three-colour blend across the bar and draws its border.
        /// </summary>
        private void FillBar(Graphics g, Rectangle r, Color c1, Color c2, Color c3, Color border)
        {
            int radius = (controlCornerStyle == CornerStyles.Rounded) ? Math.Min(r.Width, r.Height) / 2 : 0;

            using (GraphicsPath path = GlassButton.RoundedRectangle(r, radius))
            {
                Rectangle brushRect = new Rectangle(r.X, r.Y, Math.Max(1, r.Width), Math.Max(1, r.Height));
                LinearGradientMode mode = Horizontal ? LinearGradientMode.Vertical : LinearGradientMode.Horizontal;

                using (LinearGradientBrush brush = new LinearGradientBrush(brushRect, c1, c3, mode))
                {
                    ColorBlend blend = new ColorBlend(3);
                    blend.Colors = new Color[] { c1, c2, c3 };
                    blend.Positions = new float[] { 0f, 0.5f, 1f };
                    brush.InterpolationColors = blend;
                    g.FillPath(brush, path);
                }

                if (border.A > 0)
                {
                    using (Pen pen = new Pen(border))
                    {
                        g.DrawPath(pen, path);
                    }
                }
            }
        }

        #endregion
    }
}
