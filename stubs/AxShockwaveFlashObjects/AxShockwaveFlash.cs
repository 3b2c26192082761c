// Stands in for the Shockwave Flash ActiveX control (AxShockwaveFlashObjects, outside COM
// wrapper). No Flash player exists: the control shows that Flash is not available and the movie
// it was asked to load.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AxShockwaveFlashObjects
{
    public class AxShockwaveFlash : Control, ISupportInitialize
    {
        private string movie;

        /// <summary>The designer's saved ActiveX state; kept, not used.</summary>
        public AxHost.State OcxState { get; set; }

        public void LoadMovie(int layer, string url)
        {
            movie = url;
            Invalidate();
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, "Flash player not available" + (movie == null ? "" : "\n" + movie), Font,
                ClientRectangle, SystemColors.GrayText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
        }
    }
}
