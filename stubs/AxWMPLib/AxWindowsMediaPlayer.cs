// Stands in for the Windows Media Player ActiveX control (AxWMPLib, outside COM wrapper). No
// media player is hosted: the control keeps the URL it is given and shows that the player is not
// available; play/stop/close do nothing.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WMPLib;

namespace AxWMPLib
{
    public class AxWindowsMediaPlayer : Control, ISupportInitialize
    {
        private string url;

        public AxWindowsMediaPlayer()
        {
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        /// <summary>The designer's saved ActiveX state; kept, not used.</summary>
        public AxHost.State OcxState { get; set; }

        public IWMPControls Ctlcontrols { get; } = new IdleControls();

        public string URL
        {
            get { return url; }
            set { url = value; Invalidate(); }
        }

        public void close()
        {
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
            TextRenderer.DrawText(e.Graphics, "Media player not available" + (string.IsNullOrEmpty(url) ? "" : "\n" + url), Font,
                ClientRectangle, SystemColors.GrayText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
        }

        private class IdleControls : IWMPControls
        {
            public void play()
            {
            }

            public void stop()
            {
            }
        }
    }
}
