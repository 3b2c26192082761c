// Stands in for Microsoft.Samples' RegionBuilder (outside sample library): gives its parent
// control the joined shape of the CurvedPanels inside it that have AddToFormRegion set, so the
// parent shows only its bubbles.
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Microsoft.Samples
{
    public class RegionBuilder : Component
    {
        private Control parentForm;
        private bool makeFormRegion;

        public RegionBuilder()
        {
        }

        public RegionBuilder(IContainer container)
        {
            container?.Add(this);
        }

        public bool MakeFormRegion
        {
            get { return makeFormRegion; }
            set { makeFormRegion = value; BuildRegion(); }
        }

        public Control ParentForm
        {
            get { return parentForm; }
            set
            {
                if (parentForm != null)
                {
                    parentForm.Layout -= ParentLayout;
                }
                parentForm = value;
                if (parentForm != null)
                {
                    parentForm.Layout += ParentLayout;
                }
                BuildRegion();
            }
        }

        private void ParentLayout(object sender, LayoutEventArgs e)
        {
            BuildRegion();
        }

        private void BuildRegion()
        {
            if (parentForm == null || !makeFormRegion)
            {
                return;
            }
            Region region = null;
            AddPanels(parentForm, Point.Empty, ref region);
            if (region != null)
            {
                parentForm.Region = region;
            }
        }

        private static void AddPanels(Control container, Point offset, ref Region region)
        {
            foreach (Control child in container.Controls)
            {
                var at = new Point(offset.X + child.Left, offset.Y + child.Top);
                var panel = child as CurvedPanel;
                if (panel != null && panel.AddToFormRegion && panel.Visible && panel.Width > 0 && panel.Height > 0)
                {
                    using (GraphicsPath path = panel.GetShapePath())
                    using (var move = new Matrix())
                    {
                        move.Translate(at.X, at.Y);
                        path.Transform(move);
                        region = region ?? new Region(Rectangle.Empty);
                        region.Union(path);
                        // the border line lies on the outline: keep it inside the region too
                        path.Widen(Pens.Black);
                        region.Union(path);
                    }
                }
                AddPanels(child, at, ref region);
            }
        }
    }
}
