/*
 * Renders tool strips in the system style, but without a border.
 */
using System.Windows.Forms;

namespace ElteNo
{
    class SAPSToolStripRenderer : ToolStripSystemRenderer
    {
        /// <summary>
        /// Leaving this empty skips the base border drawing.
        /// </summary>
        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
        }
    }
}
