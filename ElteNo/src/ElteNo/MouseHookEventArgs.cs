/*
 * Extends standard mouse event data with a public handled flag, which is set at construction and
 * can be changed afterwards.
 */
using System.Windows.Forms;

namespace ElteNo
{
    public class MouseHookEventArgs : MouseEventArgs
    {
        public bool handled;

        public MouseHookEventArgs(MouseButtons button, int clicks, int x, int y, int delta, bool handled)
            : base(button, clicks, x, y, delta)
        {
            this.handled = handled;
        }
    }
}
