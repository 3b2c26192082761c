/*
 * A label that draws its own text with no background fill and sizes itself to that text. The
 * Opaque style stops WinForms from painting a background, and the transparent window style lets
 * what lies beneath show through around the glyphs.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace ElteNo
{
    /// <summary>
    /// Control that draws anti-aliased text over a transparent background.
    /// </summary>
    public class PauseLabel : Control
    {
        private System.ComponentModel.IContainer components = null;

        public PauseLabel()
            : base()
        {
            InitializeComponent();

            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.Opaque, true);
            BackColor = Color.Transparent;
            ForeColor = Color.Black;
        }


        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
            TextRenderer.DrawText(e.Graphics, Text, Font, new Point(0, 0), ForeColor, BackColor, TextFormatFlags.Default);
	    }

        public override Size GetPreferredSize(Size proposedSize)
        {
            // proposedSize is ignored; the preferred size is always the measured size of the text.
            return DefaultSize;
        }

        protected override Size DefaultSize
        {
            get
            {
                // Measured with the current Font, so with the default text "-" the size is that of
                // a single dash.
                Size s = TextRenderer.MeasureText(Text, Font);
                return new Size(s.Width, s.Height);
            }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // Adds the transparent extended-style bit to whatever styles the base control
                // requests.
                cp.ExStyle = cp.ExStyle | 0x20; // WS_EX_TRANSPARENT
                return cp;
            }
        }

        /// <summary>
        /// This field backs Text in place of the base property and starts as "-".
        /// </summary>
        string text = "-";

        /// <summary>
        /// Browsable and designer-visible, so the designer shows and saves the overridden Text.
        /// </summary>
        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get
            {
                return text;
            }
            set
            {
                text = value;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
