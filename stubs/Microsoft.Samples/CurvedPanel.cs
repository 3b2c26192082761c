// Stands in for Microsoft.Samples' CurvedPanel (outside sample library): a panel drawn as a
// bubble with curved corners, an optional side arrow, a fill colour of given opacity, an optional
// fill image and a border in the fore colour. Its shape can clip the panel itself
// (ApplyRegionToControl) and be joined into the parent's region by a RegionBuilder
// (AddToFormRegion).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Microsoft.Samples
{
    public class CurvedPanel : Panel, ISupportInitialize
    {
        private enum ArrowSide { None, Left, Top, Right, Bottom }

        private bool initializing;

        public CurvedPanel()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
        }

        public int UpperLeftCornerRadius { get; set; }
        public int UpperRightCornerRadius { get; set; }
        public int LowerLeftCornerRadius { get; set; }
        public int LowerRightCornerRadius { get; set; }
        public CornerTypes UpperLeftCornerType { get; set; }
        public CornerTypes UpperRightCornerType { get; set; }
        public CornerTypes LowerLeftCornerType { get; set; }
        public CornerTypes LowerRightCornerType { get; set; }
        public int LeftMargin { get; set; }
        public int RightMargin { get; set; }
        public int TopMargin { get; set; }
        public int BottomMargin { get; set; }

        /// <summary>Distance of the arrow from the top (left/right side) or, when negative, from the left (top/bottom side).</summary>
        public int SideArrowOffset { get; set; }
        public int SideArrowSize { get; set; }
        public int SideArrowWidth { get; set; }
        public Color FillColor { get; set; } = Color.White;

        /// <summary>Opacity of the fill, 0 (clear) to 1 (solid).</summary>
        public double FillTransparency { get; set; } = 1;
        public Image FillImage { get; set; }
        public bool DrawBorder { get; set; } = true;
        public int LineThickness { get; set; } = 1;
        public bool AddToFormRegion { get; set; }
        public bool ApplyRegionToControl { get; set; }

        /// <summary>Designer-only: whether the form designer shows the panel's glyph.</summary>
        public bool ShowFormBehaviorGlyph { get; set; } = true;

        public void BeginInit()
        {
            initializing = true;
        }

        public void EndInit()
        {
            initializing = false;
            UpdateRegion();
            Invalidate();
        }

        /// <summary>The panel's outline in its own client coordinates.</summary>
        public GraphicsPath GetShapePath()
        {
            ArrowSide side = GetArrowSide();
            int l = LeftMargin + (side == ArrowSide.Left ? SideArrowSize : 0);
            int t = TopMargin + (side == ArrowSide.Top ? SideArrowSize : 0);
            int r = Width - 1 - RightMargin - (side == ArrowSide.Right ? SideArrowSize : 0);
            int b = Height - 1 - BottomMargin - (side == ArrowSide.Bottom ? SideArrowSize : 0);
            int at = Math.Abs(SideArrowOffset);
            int w = SideArrowWidth;
            int s = SideArrowSize;

            var path = new GraphicsPath();
            AddCorner(path, UpperLeftCornerType, UpperLeftCornerRadius, l, t, 1, 1, 180);
            if (side == ArrowSide.Top)
            {
                path.AddLines(new[] { new Point(l + at, t), new Point(l + at + w / 2, t - s), new Point(l + at + w, t) });
            }
            AddCorner(path, UpperRightCornerType, UpperRightCornerRadius, r, t, -1, 1, 270);
            if (side == ArrowSide.Right)
            {
                path.AddLines(new[] { new Point(r, t + at), new Point(r + s, t + at + w / 2), new Point(r, t + at + w) });
            }
            AddCorner(path, LowerRightCornerType, LowerRightCornerRadius, r, b, -1, -1, 0);
            if (side == ArrowSide.Bottom)
            {
                path.AddLines(new[] { new Point(l + at + w, b), new Point(l + at + w / 2, b + s), new Point(l + at, b) });
            }
            AddCorner(path, LowerLeftCornerType, LowerLeftCornerRadius, l, b, 1, -1, 90);
            if (side == ArrowSide.Left)
            {
                path.AddLines(new[] { new Point(l, t + at + w), new Point(l - s, t + at + w / 2), new Point(l, t + at) });
            }
            path.CloseFigure();
            return path;
        }

        /// <summary>Adds one corner at (x, y); dx/dy point into the panel, angle is where its arc starts.</summary>
        private static void AddCorner(GraphicsPath path, CornerTypes type, int radius, int x, int y, int dx, int dy, float angle)
        {
            if (type == CornerTypes.Softened)
            {
                radius /= 2;
            }
            if (radius <= 0 || type == CornerTypes.Sided || type == CornerTypes.Arrow)
            {
                path.AddLine(x, y, x, y);
                return;
            }
            if (type == CornerTypes.Cut)
            {
                // clockwise: from the vertical side to the horizontal one, or back, by corner
                bool verticalFirst = dx == dy;
                Point onVertical = new Point(x, y + dy * radius);
                Point onHorizontal = new Point(x + dx * radius, y);
                path.AddLine(verticalFirst ? onVertical : onHorizontal, verticalFirst ? onHorizontal : onVertical);
                return;
            }
            int left = dx > 0 ? x : x - 2 * radius;
            int top = dy > 0 ? y : y - 2 * radius;
            path.AddArc(left, top, 2 * radius, 2 * radius, angle, 90);
        }

        private ArrowSide GetArrowSide()
        {
            if (SideArrowSize <= 0 || SideArrowWidth <= 0)
            {
                return ArrowSide.None;
            }
            bool upper = UpperLeftCornerType == CornerTypes.Arrow || UpperRightCornerType == CornerTypes.Arrow;
            bool lower = LowerLeftCornerType == CornerTypes.Arrow || LowerRightCornerType == CornerTypes.Arrow;
            bool left = UpperLeftCornerType == CornerTypes.Arrow || LowerLeftCornerType == CornerTypes.Arrow;
            bool right = UpperRightCornerType == CornerTypes.Arrow || LowerRightCornerType == CornerTypes.Arrow;
            if (SideArrowOffset >= 0)
            {
                return left ? ArrowSide.Left : right ? ArrowSide.Right : ArrowSide.None;
            }
            return upper ? ArrowSide.Top : lower ? ArrowSide.Bottom : ArrowSide.None;
        }

        private void UpdateRegion()
        {
            if (!initializing && ApplyRegionToControl && Width > 0 && Height > 0)
            {
                using (GraphicsPath path = GetShapePath())
                {
                    Region = new Region(path);
                }
            }
        }

        protected override void OnResize(EventArgs eventargs)
        {
            base.OnResize(eventargs);
            UpdateRegion();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Width <= 0 || Height <= 0)
            {
                return;
            }
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            using (GraphicsPath path = GetShapePath())
            {
                int alpha = (int)(Math.Max(0, Math.Min(1, FillTransparency)) * 255);
                using (var brush = new SolidBrush(Color.FromArgb(alpha, FillColor)))
                {
                    e.Graphics.FillPath(brush, path);
                }
                if (FillImage != null)
                {
                    GraphicsState state = e.Graphics.Save();
                    e.Graphics.SetClip(path);
                    e.Graphics.DrawImage(FillImage, Rectangle.Round(path.GetBounds()));
                    e.Graphics.Restore(state);
                }
                if (DrawBorder && LineThickness > 0)
                {
                    using (var pen = new Pen(ForeColor, LineThickness))
                    {
                        e.Graphics.DrawPath(pen, path);
                    }
                }
            }
        }
    }
}
