// Stands in for the SAPS menu-item library (SAPSMenuItemsLib, outside library): the menu
// renderer; heading rows are drawn on their back colour and never highlighted.
using System.Drawing;
using System.Windows.Forms;

namespace SAPSMenuItemsLib
{
    public class SAPSMenuRenderer : ToolStripProfessionalRenderer
    {
        protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
        {
            if (e.Item is SAPSHeadingMenuItem)
            {
                using (var brush = new SolidBrush(e.Item.BackColor))
                {
                    e.Graphics.FillRectangle(brush, new Rectangle(Point.Empty, e.Item.Size));
                }
                return;
            }
            base.OnRenderMenuItemBackground(e);
        }
    }
}
