// Stands in for the ImageComboBox control library (outside code): a combo box whose items show an
// image from its ImageList, indented by Indent pixels per level.
using System.Drawing;
using System.Windows.Forms;

namespace ImageComboBox
{
    public class ImageComboBox : ComboBox
    {
        public ImageComboBox()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
        }

        public ImageList ImageList { get; set; }

        public int Indent { get; set; }

        public void ComboBoxAddItem(ImageComboBoxItem item)
        {
            Items.Add(item);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0 && e.Index < Items.Count)
            {
                var item = Items[e.Index] as ImageComboBoxItem;
                int x = e.Bounds.Left + (item != null ? item.IndentLevel * Indent : 0);
                if (item != null && ImageList != null && item.ImageIndex >= 0 && item.ImageIndex < ImageList.Images.Count)
                {
                    ImageList.Draw(e.Graphics, x, e.Bounds.Top, item.ImageIndex);
                    x += ImageList.ImageSize.Width + 2;
                }
                TextRenderer.DrawText(e.Graphics, Items[e.Index].ToString(), e.Font ?? Font, new Point(x, e.Bounds.Top), e.ForeColor);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }
}
