using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ElteNo.Util
{
    /// <summary>
    /// A picture with clickable regions: polygons given in the image's own pixels, scaled with the
    /// picture as the control is resized. A click inside a region raises RegionClick with the
    /// region's index (in the order added) and key.
    /// </summary>
    public class ImageMap : UserControl, ISupportInitialize
    {
        public delegate void RegionClickDelegate(int index, string key);

        public event RegionClickDelegate RegionClick;

        private readonly List<KeyValuePair<string, Point[]>> regions = new List<KeyValuePair<string, Point[]>>();
        private Image image;

        public ImageMap()
        {
            DoubleBuffered = true;
        }

        public Image Image
        {
            get { return image; }
            set { image = value; Invalidate(); }
        }

        public void AddPolygon(string key, Point[] points)
        {
            regions.Add(new KeyValuePair<string, Point[]>(key, points));
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (image != null)
                e.Graphics.DrawImage(image, ClientRectangle);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (image == null || Width == 0 || Height == 0)
                return;
            // The click in the image's own pixels.
            PointF p = new PointF(e.X * (float)image.Width / Width, e.Y * (float)image.Height / Height);
            for (int i = 0; i < regions.Count; i++)
            {
                using (GraphicsPath path = new GraphicsPath())
                {
                    path.AddPolygon(regions[i].Value);
                    if (path.IsVisible(p))
                    {
                        RegionClick?.Invoke(i, regions[i].Key);
                        return;
                    }
                }
            }
        }
    }
}
