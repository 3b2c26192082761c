using System;
using System.Drawing;
using System.Windows.Forms;
using Lleap.Ui.Base.Bases.UserControls;

namespace ElteNo
{
    /// <summary>
    /// A row of a ResizablePopUp: the popup's active mode and colour pass down to each visible row,
    /// and a click on the popup's header or background runs the row's defaultClickHandler.
    /// </summary>
    public class ResizablePopupInfoControl : LleapBaseWinFormsUserControl
    {
        public EventHandler defaultClickHandler;

        protected bool activeMode;

        public ResizablePopupInfoControl()
        {
        }

        public virtual void setActiveMode(bool active, Color color)
        {
            activeMode = active;
            BackColor = color;
        }

        /// <summary>True when the click was a mouse click (in this control's coordinates) inside the button's bounds.</summary>
        protected bool checkExtendedButtonHit(EventArgs e, Control button)
        {
            MouseEventArgs me = e as MouseEventArgs;
            if (me == null || button == null || !button.Visible)
                return false;
            return button.Bounds.Contains(me.Location);
        }
    }
}
