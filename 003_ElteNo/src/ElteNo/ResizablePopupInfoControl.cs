using System.Drawing;
using Lleap.Ui.Base.Bases.UserControls;

namespace ElteNo
{
    /// <summary>
    /// A row of a ResizablePopUp: the popup's active mode and colour pass down to each visible row.
    /// </summary>
    public class ResizablePopupInfoControl : LleapBaseWinFormsUserControl
    {
        public ResizablePopupInfoControl()
        {
        }

        public virtual void setActiveMode(bool active, Color color)
        {
            BackColor = color;
        }
    }
}
