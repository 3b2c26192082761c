// Stands in for XCtrls' BitmapButton (outside control library): a button drawn with one image per
// state (normal, mouse over, pressed, focused, inactive), an outer and a state-coloured inner
// border, and optional shadows for its image and text.
using System.Drawing;
using System.Windows.Forms;

namespace XCtrls
{
    public class BitmapButton : Button
    {
        private bool mouseOver;
        private bool pressed;

        public Color BorderColor { get; set; } = Color.DarkBlue;
        public Color InnerBorderColor { get; set; } = Color.LightGray;
        public Color InnerBorderColor_Focus { get; set; } = Color.LightBlue;
        public Color InnerBorderColor_MouseOver { get; set; } = Color.Gold;
        public Color ImageBorderColor { get; set; } = Color.Chocolate;
        public bool ImageBorderEnabled { get; set; }
        public bool ImageDropShadow { get; set; }
        public bool TextDropShadow { get; set; }
        public bool FocusRectangleEnabled { get; set; } = true;
        public bool OffsetPressedContent { get; set; } = true;
        public bool StretchImage { get; set; }
        public int PaddingBMP { get; set; } = 5;
        public Image ImageNormal { get; set; }
        public Image ImageMouseOver { get; set; }
        public Image ImagePressed { get; set; }
        public Image ImageFocused { get; set; }
        public Image ImageInactive { get; set; }

        protected override void OnMouseEnter(System.EventArgs e) { mouseOver = true; base.OnMouseEnter(e); Invalidate(); }
        protected override void OnMouseLeave(System.EventArgs e) { mouseOver = false; base.OnMouseLeave(e); Invalidate(); }
        protected override void OnMouseDown(MouseEventArgs mevent) { pressed = true; base.OnMouseDown(mevent); Invalidate(); }
        protected override void OnMouseUp(MouseEventArgs mevent) { pressed = false; base.OnMouseUp(mevent); Invalidate(); }

        private Image StateImage()
        {
            if (!Enabled) return ImageInactive ?? ImageNormal;
            if (pressed) return ImagePressed ?? ImageNormal;
            if (mouseOver) return ImageMouseOver ?? ImageNormal;
            if (Focused) return ImageFocused ?? ImageNormal;
            return ImageNormal;
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            Graphics g = pevent.Graphics;
            g.Clear(BackColor);
            var bounds = new Rectangle(0, 0, Width - 1, Height - 1);
            int offset = pressed && OffsetPressedContent ? 1 : 0;

            Image image = StateImage();
            var textArea = new Rectangle(bounds.X + offset, bounds.Y + offset, bounds.Width, bounds.Height);
            if (image != null)
            {
                Rectangle imageArea = StretchImage
                    ? Rectangle.Inflate(bounds, -PaddingBMP, -PaddingBMP)
                    : new Rectangle(PaddingBMP, (Height - image.Height) / 2, image.Width, image.Height);
                imageArea.Offset(offset, offset);
                if (ImageDropShadow)
                {
                    using (var shadow = new SolidBrush(Color.FromArgb(80, Color.Black)))
                    {
                        g.FillRectangle(shadow, imageArea.X + 2, imageArea.Y + 2, imageArea.Width, imageArea.Height);
                    }
                }
                g.DrawImage(image, imageArea);
                if (ImageBorderEnabled)
                {
                    using (var pen = new Pen(ImageBorderColor))
                    {
                        g.DrawRectangle(pen, imageArea);
                    }
                }
                textArea = new Rectangle(imageArea.Right + PaddingBMP, textArea.Y, bounds.Right - imageArea.Right - PaddingBMP, textArea.Height);
            }

            TextFormatFlags flags = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak;
            if (TextDropShadow)
            {
                TextRenderer.DrawText(g, Text, Font, new Rectangle(textArea.X + 1, textArea.Y + 1, textArea.Width, textArea.Height), Color.Gray, flags);
            }
            TextRenderer.DrawText(g, Text, Font, textArea, Enabled ? ForeColor : SystemColors.GrayText, flags);

            using (var outer = new Pen(BorderColor))
            using (var inner = new Pen(mouseOver ? InnerBorderColor_MouseOver : Focused ? InnerBorderColor_Focus : InnerBorderColor, 2))
            {
                g.DrawRectangle(inner, Rectangle.Inflate(bounds, -2, -2));
                g.DrawRectangle(outer, bounds);
            }
            if (Focused && FocusRectangleEnabled)
            {
                ControlPaint.DrawFocusRectangle(g, Rectangle.Inflate(bounds, -4, -4));
            }
        }
    }
}
