using System.Drawing;
using System.Windows.Forms;

namespace ElteNo
{
    /// <summary>
    /// The session log view. Its grading markers are used by the comment pane: a small square per grade,
    /// green for correct, red for wrong, grey when not graded.
    /// </summary>
    public class LogViewControl : GenericUserControl
    {
        public static Image getMarkerImage(CorrectnessEnum correctness)
        {
            Color color = correctness == CorrectnessEnum.CORRECT ? Color.Green : correctness == CorrectnessEnum.WRONG ? Color.Red : Color.Gray;
            var bitmap = new Bitmap(16, 16);
            using (var g = Graphics.FromImage(bitmap))
            using (var brush = new SolidBrush(color))
                g.FillRectangle(brush, 3, 3, 10, 10);
            return bitmap;
        }
    }
}
