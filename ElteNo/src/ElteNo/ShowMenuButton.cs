/*
 * Paints a user control as a tab: the top edge is open, the bottom corners are rounded, the fill
 * is slightly darker than BackColor, and the Text is centred. All drawing happens in the Paint
 * handler. Two path builders trace the same outline, one left open along the top for the black
 * border and one closed for the fill.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ElteNo
{
    public class ShowMenuButton : UserControl
    {
        private IContainer components;

        public ShowMenuButton()
        {
            InitializeComponent();
        }

        private string text;
        /// <summary>
        /// The setter only stores the value and requests no repaint, so new text appears on the
        /// next paint.
        /// </summary>
        public string Text
        {
            get
            {
                return this.text;
            }
            set
            {
                this.text = value;

            }
        }

        /// <summary>
        /// The shape is inset by a quarter of the 4-pixel edge at the top and left and narrowed by
        /// half of it. The fill is 10 darker per channel, with each channel kept at 0 or above.
        /// </summary>
        private void ShowMenuButton_Paint(object sender, PaintEventArgs e)
        {
            int edgeLength = 4;

            // Starts from the full client size. Only the width is reduced here; the bottom inset
            // comes from the path builders using Bottom - 2. For a 80x24 control, rect becomes
            // X=1, Y=1, W=78, H=24, which gives right=78 and bottom=23 in the path.
            Rectangle rect = new Rectangle(new Point(0, 0), this.Size);
            rect.X += edgeLength / 4;
            rect.Y += edgeLength / 4;
            rect.Width -= edgeLength / 2;

            Color middle = Color.FromArgb(System.Math.Max(0, this.BackColor.R - 10), System.Math.Max(0, this.BackColor.G - 10), System.Math.Max(0, this.BackColor.B - 10));

            e.Graphics.FillPath(new SolidBrush(middle), CreateBackPath(rect, 4));
            // The outline is built with Active set to true, so it is not closed and no line is
            // drawn across the top edge, while the fill underneath uses the closed shape.
            e.Graphics.DrawPath(new Pen(Color.Black), CreatePath(rect, 4, true));

            // Moves the text box up 2 pixels before the text is drawn centred with the fill colour
            // as its background.
            rect.Offset(0, -2);
            TextRenderer.DrawText(e.Graphics,Text, this.Font, rect, Color.Black, middle,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }

        /// <summary>
        /// Traces down the right edge, the bottom-right arc, along the bottom, the bottom-left arc
        /// and up the left edge. With radius 4, each arc fits an 8x8 box in its corner. CloseFigure
        /// adds the top edge only when Active is false.
        /// </summary>
        private GraphicsPath CreatePath(Rectangle rect, int radius, bool Active)
        {
            GraphicsPath path = new GraphicsPath();

            int diameter = radius * 2;

            int left = rect.Left, right = rect.Right - 1, top = rect.Top, bottom = rect.Bottom - 2;

            path.AddLine(right, top, right, bottom - diameter / 2);
            path.AddArc(new Rectangle(right - diameter, bottom - diameter, diameter, diameter), 0, 90);
            path.AddLine(right - diameter / 2, bottom, left + diameter / 2, bottom);
            path.AddArc(new Rectangle(left, bottom - diameter, diameter, diameter), 90, 90);
            path.AddLine(left, bottom - diameter / 2, left, top);
            if (!Active)
                path.CloseFigure();
            return path;
        }

        /// <summary>
        /// Traces the same outline as CreatePath but always closes it, so FillPath covers the whole
        /// shape including the top strip.
        /// </summary>
        private GraphicsPath CreateBackPath(Rectangle rect, int radius)
        {
            GraphicsPath path = new GraphicsPath();

            int diameter = radius * 2;

            int left = rect.Left, right = rect.Right - 1, top = rect.Top, bottom = rect.Bottom - 2;

            path.AddLine(right, top, right, bottom - diameter / 2);
            path.AddArc(new Rectangle(right - diameter, bottom - diameter, diameter, diameter), 0, 90);
            path.AddLine(right - diameter / 2, bottom, left + diameter / 2, bottom);
            path.AddArc(new Rectangle(left, bottom - diameter, diameter, diameter), 90, 90);
            path.AddLine(left, bottom - diameter / 2, left, top);
            path.CloseFigure();
            return path;
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // ShowMenuButton
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ShowMenuButton";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ShowMenuButton_Paint);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
