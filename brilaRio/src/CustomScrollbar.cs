using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace CustomControls
{
    /// <summary>
    /// A vertical scroll bar drawn from images: an up arrow, a down arrow, a coloured channel and a
    /// thumb built from five stacked images. Value runs from Minimum to Maximum - LargeChange + 1,
    /// the range a standard scroll bar can reach. Scroll is raised only when the user changes the
    /// value (arrow click, channel click, thumb drag); setting Value in code only repaints.
    /// </summary>
    public class CustomScrollbar : UserControl
    {
        private const int FallbackArrowHeight = 18;
        private const int MinThumbHeight = 20;

        private Color channelColor = Color.Gainsboro;
        private Image upArrowImage, downArrowImage;
        private Image thumbTopImage, thumbTopSpanImage, thumbMiddleImage, thumbBottomSpanImage, thumbBottomImage;
        private int minimum = 0, maximum = 100, smallChange = 1, largeChange = 10, value = 0;
        private bool dragging;
        private int dragOffset;

        /// <summary>Raised when the user changes Value with the arrows, the channel or the thumb (hides ScrollableControl.Scroll).</summary>
        public new event EventHandler Scroll;

        /// <summary>Creates the bar with double-buffered, user-drawn painting.</summary>
        public CustomScrollbar()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
        }

        /// <summary>Colour of the channel between the two arrows.</summary>
        public Color ChannelColor { get { return channelColor; } set { channelColor = value; Invalidate(); } }

        /// <summary>Image drawn at the top of the bar; clicking it scrolls up by SmallChange.</summary>
        public Image UpArrowImage { get { return upArrowImage; } set { upArrowImage = value; Invalidate(); } }

        /// <summary>Image drawn at the bottom of the bar; clicking it scrolls down by SmallChange.</summary>
        public Image DownArrowImage { get { return downArrowImage; } set { downArrowImage = value; Invalidate(); } }

        /// <summary>Top cap of the thumb.</summary>
        public Image ThumbTopImage { get { return thumbTopImage; } set { thumbTopImage = value; Invalidate(); } }

        /// <summary>Stretched part of the thumb between the top cap and the middle.</summary>
        public Image ThumbTopSpanImage { get { return thumbTopSpanImage; } set { thumbTopSpanImage = value; Invalidate(); } }

        /// <summary>Middle (grip) part of the thumb. When null the thumb is filled with a darker shade.</summary>
        public Image ThumbMiddleImage { get { return thumbMiddleImage; } set { thumbMiddleImage = value; Invalidate(); } }

        /// <summary>Stretched part of the thumb between the middle and the bottom cap.</summary>
        public Image ThumbBottomSpanImage { get { return thumbBottomSpanImage; } set { thumbBottomSpanImage = value; Invalidate(); } }

        /// <summary>Bottom cap of the thumb.</summary>
        public Image ThumbBottomImage { get { return thumbBottomImage; } set { thumbBottomImage = value; Invalidate(); } }

        /// <summary>Lowest value. Raising it above Maximum raises Maximum too.</summary>
        public int Minimum
        {
            get { return minimum; }
            set { minimum = value; if (maximum < minimum) maximum = minimum; Clamp(); }
        }

        /// <summary>Highest value of the scrollable range (for a panel: its content height).</summary>
        public int Maximum
        {
            get { return maximum; }
            set { maximum = value; if (minimum > maximum) minimum = maximum; Clamp(); }
        }

        /// <summary>Amount moved by a click on an arrow.</summary>
        public int SmallChange { get { return smallChange; } set { smallChange = Math.Max(0, value); } }

        /// <summary>Amount moved by a click in the channel; also the visible page size that sets the thumb height.</summary>
        public int LargeChange
        {
            get { return largeChange; }
            set { largeChange = Math.Max(0, value); Clamp(); }
        }

        /// <summary>
        /// Current position, clamped to Minimum..Maximum - LargeChange + 1. Setting it repaints the
        /// bar but does not raise Scroll.
        /// </summary>
        public int Value
        {
            get { return value; }
            set { this.value = ClampValue(value); Invalidate(); }
        }

        private int MaxReachable
        {
            get { return Math.Max(minimum, maximum - Math.Max(1, Math.Min(largeChange, maximum - minimum + 1)) + 1); }
        }

        private int ClampValue(int v)
        {
            return Math.Max(minimum, Math.Min(MaxReachable, v));
        }

        private void Clamp()
        {
            value = ClampValue(value);
            Invalidate();
        }

        /// <summary>Height of an arrow: the image scaled to the control's width, or a fallback for null or tiny images.</summary>
        private int ArrowHeight(Image img)
        {
            int h = (img == null || img.Width < 2 || img.Height < 2) ? FallbackArrowHeight : img.Height * Width / img.Width;
            return Math.Max(1, Math.Min(h, Height / 3));
        }

        private int TrackTop { get { return ArrowHeight(upArrowImage); } }

        private int TrackHeight { get { return Math.Max(0, Height - TrackTop - ArrowHeight(downArrowImage)); } }

        private Rectangle ThumbRect()
        {
            int track = TrackHeight;
            int span = maximum - minimum + 1;
            int h = span <= 0 ? track : (int)((long)track * Math.Min(largeChange, span) / span);
            h = Math.Min(track, Math.Max(MinThumbHeight, h));
            int range = MaxReachable - minimum;
            int top = TrackTop + (range <= 0 ? 0 : (int)((long)(track - h) * (value - minimum) / range));
            return new Rectangle(0, top, Width, h);
        }

        /// <summary>Paints the channel, the arrows and the thumb.</summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            int upH = TrackTop, downH = ArrowHeight(downArrowImage);
            using (SolidBrush b = new SolidBrush(channelColor))
                g.FillRectangle(b, 0, upH, Width, TrackHeight);
            DrawPart(g, upArrowImage, new Rectangle(0, 0, Width, upH));
            DrawPart(g, downArrowImage, new Rectangle(0, Height - downH, Width, downH));

            Rectangle t = ThumbRect();
            if (t.Height <= 0)
                return;
            if (thumbMiddleImage == null)
                using (SolidBrush b = new SolidBrush(ControlPaint.Dark(channelColor, 0.2f)))
                    g.FillRectangle(b, t);
            int cap = Math.Min(ArrowHeight(thumbTopImage), t.Height / 4);
            int mid = Math.Min(ArrowHeight(thumbMiddleImage), t.Height / 3);
            int spans = t.Height - 2 * cap - mid, topSpan = spans / 2;
            int y = t.Top;
            DrawPart(g, thumbTopImage, new Rectangle(0, y, Width, cap)); y += cap;
            DrawPart(g, thumbTopSpanImage, new Rectangle(0, y, Width, topSpan)); y += topSpan;
            DrawPart(g, thumbMiddleImage, new Rectangle(0, y, Width, mid)); y += mid;
            DrawPart(g, thumbBottomSpanImage, new Rectangle(0, y, Width, spans - topSpan)); y += spans - topSpan;
            DrawPart(g, thumbBottomImage, new Rectangle(0, y, Width, t.Bottom - y));
        }

        /// <summary>Stretches an image into a rectangle without blurred edges; null images and empty rectangles are skipped.</summary>
        private static void DrawPart(Graphics g, Image img, Rectangle r)
        {
            if (img == null || r.Width <= 0 || r.Height <= 0)
                return;
            using (ImageAttributes attr = new ImageAttributes())
            {
                attr.SetWrapMode(WrapMode.TileFlipXY);
                g.DrawImage(img, r, 0, 0, img.Width, img.Height, GraphicsUnit.Pixel, attr);
            }
        }

        /// <summary>Arrow clicks move by SmallChange, channel clicks by LargeChange, a press on the thumb starts a drag.</summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left)
                return;
            Rectangle t = ThumbRect();
            if (e.Y < TrackTop)
                ChangeByUser(value - smallChange);
            else if (e.Y >= Height - ArrowHeight(downArrowImage))
                ChangeByUser(value + smallChange);
            else if (e.Y < t.Top)
                ChangeByUser(value - largeChange);
            else if (e.Y >= t.Bottom)
                ChangeByUser(value + largeChange);
            else
            {
                dragging = true;
                dragOffset = e.Y - t.Top;
            }
        }

        /// <summary>While dragging, moves the value so the thumb follows the pointer.</summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (!dragging)
                return;
            Rectangle t = ThumbRect();
            int free = TrackHeight - t.Height;
            if (free <= 0)
                return;
            int pos = Math.Max(0, Math.Min(free, e.Y - dragOffset - TrackTop));
            ChangeByUser(minimum + (int)Math.Round((double)pos * (MaxReachable - minimum) / free));
        }

        /// <summary>Ends a thumb drag.</summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            dragging = false;
            base.OnMouseUp(e);
        }

        private void ChangeByUser(int newValue)
        {
            newValue = ClampValue(newValue);
            if (newValue == value)
                return;
            value = newValue;
            Invalidate();
            EventHandler handler = Scroll;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
    }
}
