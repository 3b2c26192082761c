/*
 * Paints the whole button itself: a vertical gradient fill, a one-pixel grey border and centred,
 * word-wrapped text. Disabled buttons use paler colours for all three.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ElteNo
{
    /// <summary>
    /// A grey button drawn with a light-to-grey gradient; ButtonWidth, when above zero, fixes its
    /// width.
    /// </summary>
    public class btnGradientGray : Button
    {
        private int buttonWidth;

        public int ButtonWidth
        {
            get { return buttonWidth; }
            set
            {
                buttonWidth = value;
                // Zero or a negative value is stored but leaves the current width unchanged.
                if (value > 0)
                    Width = value;
            }
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            Rectangle r = ClientRectangle;
            // A zero-size button has nothing to paint, and a gradient brush cannot be built over
            // an empty rectangle.
            if (r.Width <= 0 || r.Height <= 0)
                return;
            Color top = Enabled ? Color.WhiteSmoke : Color.Gainsboro;
            Color bottom = Enabled ? Color.DarkGray : Color.Silver;
            using (var brush = new LinearGradientBrush(r, top, bottom, LinearGradientMode.Vertical))
                pevent.Graphics.FillRectangle(brush, r);
            // The -1 keeps the right and bottom edges inside the client area, because
            // DrawRectangle covers width + 1 pixels.
            using (var pen = new Pen(Color.Gray))
                pevent.Graphics.DrawRectangle(pen, 0, 0, r.Width - 1, r.Height - 1);
            TextRenderer.DrawText(pevent.Graphics, Text, Font, r, Enabled ? ForeColor : SystemColors.GrayText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
        }
    }
}
