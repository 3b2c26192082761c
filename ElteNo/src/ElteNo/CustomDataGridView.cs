/*
 * A DataGridView that turns on double buffering when constructed, to reduce flicker while
 * repainting.
 */
using System.Windows.Forms;

namespace ElteNo
{
    public class CustomDataGridView:DataGridView
    {
        public CustomDataGridView()
            : base()
        {
            DoubleBuffered = true;
        }
    }
}
