using System.Windows.Forms;

namespace ElteNo
{
    /// <summary>A picture box drawn over the control behind it: its background is transparent.</summary>
    public class OverlayPictureBox : PictureBox
    {
        public OverlayPictureBox()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            BackColor = System.Drawing.Color.Transparent;
        }
    }
}
