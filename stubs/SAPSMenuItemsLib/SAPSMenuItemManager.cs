// Stands in for the SAPS menu-item library (Slp.Saps.SapsMenuItems.CS, outside library): binds
// every parameter menu item of a menu, sub-menus included.
using System.Windows.Forms;

namespace Slp.Saps.SapsMenuItems.CS
{
    public class SAPSMenuItemManager
    {
        private readonly ToolStrip menu;

        public SAPSMenuItemManager(ToolStrip menu)
        {
            this.menu = menu;
        }

        public void SetupParameters()
        {
            SetupParameters(menu.Items);
        }

        private static void SetupParameters(ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                (item as SAPSToolStripMenuItemBase)?.initialize();
                if (item is ToolStripDropDownItem dropDown && dropDown.HasDropDownItems)
                {
                    SetupParameters(dropDown.DropDownItems);
                }
            }
        }
    }
}
