// Stands in for the ImageComboBox control library (outside code): an item with text, an image index
// into the combo box's ImageList, an indent level and a Tag.
namespace ImageComboBox
{
    public class ImageComboBoxItem
    {
        public ImageComboBoxItem(int imageIndex, string text, int indentLevel)
        {
            ImageIndex = imageIndex;
            Text = text;
            IndentLevel = indentLevel;
        }

        public int ImageIndex { get; set; }

        public string Text { get; set; }

        public int IndentLevel { get; set; }

        public object Tag { get; set; }

        public override string ToString()
        {
            return Text;
        }
    }
}
