// Stands in for the SAPS menu-item library (Slp.Saps.SapsMenuItems.CS, outside library): the menu
// item bound to a simulator parameter by name. The item's own binding (initialize) is written by
// the program's subclass; SAPSMenuItemManager calls it for every item of a menu.
using System.ComponentModel;
using System.Windows.Forms;

namespace Slp.Saps.SapsMenuItems.CS
{
    public abstract class SAPSToolStripMenuItemBase : ToolStripMenuItem
    {
        protected string parameterName = "";

        [DefaultValue("")]
        public string ParameterName
        {
            get { return parameterName; }
            set { parameterName = value ?? ""; }
        }

        [DefaultValue("")]
        public string DocComponentName { get; set; } = "";

        /// <summary>Text logged when the item is switched on; empty means the item's own text.</summary>
        [DefaultValue("")]
        public string CustomActivateString { get; set; } = "";

        /// <summary>Text logged when the item is switched off; empty means the item's own text.</summary>
        [DefaultValue("")]
        public string CustomDeactivateString { get; set; } = "";

        /// <summary>Binds the item to its parameter.</summary>
        public abstract void initialize();
    }
}
