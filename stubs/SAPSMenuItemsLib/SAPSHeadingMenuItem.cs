// Stands in for the SAPS menu-item library (SAPSMenuItemsLib, outside library): a heading row in
// a menu; it shows bold text on its own back colour and does nothing when clicked.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SAPSMenuItemsLib
{
    public class SAPSHeadingMenuItem : ToolStripMenuItem
    {
        public SAPSHeadingMenuItem()
        {
            Font = new Font(Font, FontStyle.Bold);
        }

        public SAPSHeadingMenuItem(IContainer container) : this()
        {
            container?.Add(this);
        }

        protected override void OnClick(EventArgs e)
        {
        }
    }
}
