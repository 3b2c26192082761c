// Stand-in for AvalonDock (Xceed.Wpf.AvalonDock, outside library): raised for each content read
// from a layout file. Content comes filled with the object of the content of the current layout
// that has the same ContentId (null when none); the handler may change it. A content left with
// no object, or cancelled, is dropped from the loaded layout.
using System.ComponentModel;

namespace Xceed.Wpf.AvalonDock.Layout.Serialization
{
    public class LayoutSerializationCallbackEventArgs : CancelEventArgs
    {
        public LayoutSerializationCallbackEventArgs(LayoutContent model, object previousContent)
        {
            Model = model;
            Content = previousContent;
        }

        public LayoutContent Model { get; private set; }

        public object Content { get; set; }
    }
}
