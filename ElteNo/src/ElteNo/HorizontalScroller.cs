/*
 * Draws a multi-line message that scrolls upward through the control, one pixel per timer tick,
 * with rows fading out near the top and bottom edges. Callers set the text, font, colours and
 * margins, then call start. start runs reset once to word-wrap the message into rows and build a
 * texture brush, then starts a 20 ms System.Timers.Timer. Each tick paints the visible rows into
 * an off-screen bitmap and copies it to the control through a shared Graphics. That Graphics is
 * guarded by locking the control itself, both when it is replaced on resize and when it is
 * released on disposal.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using ObsaVex;

namespace ElteNo
{
    public partial class HorizontalScroller : UserControl
    {
        /// <summary>
        /// Null whenever the scroller is stopped; start only creates a timer when this is null, so
        /// a second start call is ignored.
        /// </summary>
        private System.Timers.Timer t;
        private Graphics g;
        private double updateFrequency;
        /// <summary>
        /// maxHeight is the tallest height measured in reset. It serves both as the height of every
        /// row and, multiplied by the spacing, as the distance between rows.
        /// </summary>
        private float scrollWidth, yScrollFactor, maxHeight;
        /// <summary>
        /// Top of the first row in pixels. It decreases by yScrollFactor on each tick while any row
        /// is visible.
        /// </summary>
        private float currentYPos;
        /// <summary>
        /// Fraction of the control height used by each fading band: 0.2 of a 100 px control gives
        /// 20 px at the top and 20 px at the bottom.
        /// </summary>
        private float gradientPercent;
        /// <summary>
        /// Brush used to draw the text. It is built in reset from the backdrop, so text takes the
        /// backdrop colour at the spot where it is drawn.
        /// </summary>
        private Brush scrollBrush;
        private List<string> rows;
        private string _message;
        private Color _frameColor;
        private Font _font;
        private float _scrollMargins;
        private Color _scrollTextColor;
        private Color _scrollBackgroundColor;
        private float _spacing;
        private bool _scrollingEnabled=true;
        private float _verticalMargin = 5;

        public HorizontalScroller()
        {
            InitializeComponent();
            updateFrequency = 20;//ms
            yScrollFactor = 1;// pixels
            // Reused for measuring in reset and for painting from the timer thread. It is
            // created again whenever the control's size changes.
            g = this.CreateGraphics();
            // Stops the timer and drops the Graphics under the same lock as the tick handler. A
            // tick that starts afterward sees g as null and returns without painting.
            this.Disposed += (s, e) =>
            {
                lock (this)
                {
                    if (t != null)
                        stop();
                    if (g != null)
                    {
                        g.Dispose();
                        g = null;
                    }
                }
            };
            _spacing = 0.6f;
            gradientPercent = 0.2f;
            scrollBrush = null;
            rows = new List<string>();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // Swaps in a Graphics matching the new size while no tick is painting. Rows and the
            // backdrop brush keep the old size until reset runs again.
            lock (this)
            {
                if (g != null)
                {
                    g.Dispose();
                    g = this.CreateGraphics();
                }
            }
        }

        public string MessageText
        {
            get { return _message;}
            set { _message = value; }
        }

        public Boolean ScrollingEnabled
        {
            get { return _scrollingEnabled; }
            set { _scrollingEnabled = value;}
        }

        public Color FrameColor
        {
            get { return _frameColor; }
            set { _frameColor = value; }
        }

        public Font ScrollFont
        {
            get { return _font; }
            set { _font = value; }
        }
        public float VerticalMargin
        {
            get { return _verticalMargin; }
            set
            {
                _verticalMargin = value;
            }
        }
        public float ScrollMargins
        {
            get { return _scrollMargins; }
            set
            {
                // Every row is drawn at this x offset, and wrapping subtracts it twice from the
                // control width.
                _scrollMargins = value;
                scrollWidth = this.Width - (2 * value);
            }
        }

        public Color ScrollTextColor
        {
            get { return _scrollTextColor; }
            set { _scrollTextColor = value; }
        }

        public Color ScrollBackgroundColor
        {
            get { return _scrollBackgroundColor; }
            set { _scrollBackgroundColor = value; }
        }

        public float ScrollLineSpacing
        {
            get { return _spacing; }
            set { _spacing = value; }
        }

        /// <summary>
        /// Must run after MessageText and ScrollFont are set and while g exists, since it splits
        /// _message and measures with g.
        /// </summary>
        public void reset()
        {

            rows.Clear();
            var lines = new List<string>(_message.Split('\n'));
            maxHeight = 0;

            //check each line to see if it fits the width. If it doesn't, wrap to a new row
            //track the height of the maximum row
            foreach (var l in lines)
            {
                var currString = String.Empty;
                var s = String.Empty;
                var lastWord = String.Empty;
                // Words are appended to s one at a time, and s is measured after each one. When s
                // gets wider than the control less both margins, the text before that word becomes
                // a row and the word starts the next row. A first word that is too wide on its own
                // adds an empty row before it.
                var words = new Queue<string>(l.Split(' '));
                while (words.Count > 0)
                {
                    currString = s;
                    lastWord = words.Dequeue();
                    s += lastWord;
                    var szef = g.MeasureString(s, ScrollFont);
                    if (szef.Width > this.Width - (2 * _scrollMargins))
                    {
                        rows.Add(currString);
                        s = lastWord + " ";
                    }
                    else
                    {
                        s += " ";
                    }

                    // Every row shares this single height, the tallest measured across all lines.
                    if (maxHeight < szef.Height)
                    {
                        maxHeight = szef.Height;
                    }
                }
                // Adds the last, partly filled row of each line, trailing space included.
                rows.Add(s);
            }
            // When scrolling, the first row starts just above the bottom band. A height of 100,
            // margin 5 and row height 15 give 100 − 5 − 15 − 1 = 79, one pixel inside the drawing
            // limit of 80 used by updateScroll.
            if (_scrollingEnabled)
                currentYPos = this.Height - _verticalMargin - maxHeight - 1;
            else
                currentYPos = _verticalMargin;

            //create the backdrop image
            Bitmap backdrop = new Bitmap(this.Width, this.Height);
            Graphics ballast = Graphics.FromImage(backdrop);

            int gradHeight = Convert.ToInt32(this.Height * (gradientPercent));

            //main background
            ballast.FillRectangle(new SolidBrush(ScrollTextColor), new Rectangle(0, 0, this.Width, this.Height - 1));

            // The whole image is filled with the text colour, and each band blends from the
            // background colour at the outer edge to the text colour. Rows passing through a band
            // therefore fade into the background.
            if (_scrollingEnabled)
            {
                //top
                ballast.FillRectangle(new LinearGradientBrush(new Rectangle(0, 0, this.Width, gradHeight), ScrollBackgroundColor, ScrollTextColor, 90f), new Rectangle(0, 0, this.Width, gradHeight));
                //bottom
                ballast.FillRectangle(new LinearGradientBrush(new Rectangle(0, this.Height - gradHeight - 1, this.Width, gradHeight + 1), ScrollBackgroundColor, ScrollTextColor, 270f), new Rectangle(0, this.Height - gradHeight, this.Width, gradHeight));
            }
            // Text drawn with this brush samples the backdrop at the same control position, so a
            // row's colour depends on where it currently is.
            scrollBrush = new TextureBrush(backdrop);
        }

        /// <summary>
        /// Builds the rows and the brush before the first tick, so updateScroll has something to
        /// draw.
        /// </summary>
        public void start()
        {
            if (t == null)
            {
                reset();
                t = new System.Timers.Timer(updateFrequency);
                t.Elapsed += updateScroll;
                t.Enabled = true;
            }
        }

        /// <summary>
        /// Needs a timer created by start. It sets t back to null, so a later start resets the rows
        /// and runs again.
        /// </summary>
        public void stop()
        {
            t.Stop();
            t.Dispose();
            t = null;
        }

        /// <summary>
        /// Runs on a thread-pool thread every 20 ms, not on the UI thread.
        /// </summary>
        private void updateScroll(object sender, System.Timers.ElapsedEventArgs e)
        {
            Profiler.Report("HorizScroll");
            var currPos = currentYPos;
            bool isInView = false;
            lock (this)
            {
                if (g == null)
                    return;
                // The frame is drawn into an off-screen bitmap and copied with a single DrawImage,
                // so the control never shows a half-painted frame.
                Bitmap bgImage = new Bitmap(this.Width, this.Height);
                Graphics graphics = Graphics.FromImage(bgImage);
                graphics.Clear(_scrollBackgroundColor);

                //print all the lines
                foreach (var r in rows)
                {
                    // A row is drawn only while its top lies between −maxHeight + margin and
                    // Height − margin − maxHeight. With row height 15 and margin 5 in a 100 px
                    // control, that means above −10 and below 80. Rows that are skipped still
                    // advance currPos.
                    if (currPos > -maxHeight + _verticalMargin && currPos < this.Height - _verticalMargin - maxHeight)
                    {
                        graphics.DrawString(r, _font, scrollBrush, _scrollMargins, currPos);
                        isInView = true;
                    }
                        
                    // Rows sit maxHeight × spacing apart: 15 × 0.6 = 9 px with the default
                    // spacing.
                    currPos += (maxHeight * _spacing);
                }

                //draw the frame
                if (FrameColor != null)
                {
                    Pen pen = new Pen(FrameColor);
                    graphics.DrawRectangle(pen, 1, 1, this.Width - 2, this.Height - 2);
                    pen.Dispose();
                }

                g.DrawImage(bgImage, 0, 0);

                // Once every row has scrolled off the top, the message restarts from the bottom,
                // so the scroll loops. When scrolling is disabled, the position stays fixed while
                // any row is visible.
                if (!isInView)
                {
                    currentYPos = this.Height - _verticalMargin - maxHeight - 1;
                }
                else
                {
                    if (_scrollingEnabled)
                    {
                        currentYPos = currentYPos - (yScrollFactor);
                    }
                }
                graphics.Dispose();
                bgImage.Dispose();
            }
        }
    }
}
