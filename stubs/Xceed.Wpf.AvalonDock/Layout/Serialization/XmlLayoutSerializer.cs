// Stand-in for AvalonDock (Xceed.Wpf.AvalonDock, outside library): saves the DockingManager's
// layout as XML and loads one back (see LayoutXml for the file), joining the loaded contents to
// the current ones through LayoutSerializationCallback.
using System;
using System.IO;
using System.Xml;

namespace Xceed.Wpf.AvalonDock.Layout.Serialization
{
    public abstract class LayoutSerializer
    {
        protected LayoutSerializer(DockingManager manager)
        {
            if (manager == null)
            {
                throw new ArgumentNullException("manager");
            }
            Manager = manager;
        }

        public DockingManager Manager { get; private set; }

        public event EventHandler<LayoutSerializationCallbackEventArgs> LayoutSerializationCallback;

        /// <summary>Joins the read layout to the current contents and puts it in the manager.</summary>
        protected void EndDeserialization(LayoutRoot layout)
        {
            // No source binding is suspended around the load here; AvalonDock's serializer
            // suspends the manager's DocumentsSource and AnchorablesSource binding while it reads
            // and fixes up a layout.
            LayoutXml.Join(layout, Manager.Layout, this, LayoutSerializationCallback);
            Manager.Layout = layout;
        }
    }

    public class XmlLayoutSerializer : LayoutSerializer
    {
        public XmlLayoutSerializer(DockingManager manager)
            : base(manager)
        {
        }

        public void Serialize(XmlWriter writer)
        {
            LayoutXml.Write(Manager.Layout, writer);
        }

        public void Serialize(TextWriter writer)
        {
            using (var xml = XmlWriter.Create(writer, new XmlWriterSettings { Indent = true }))
            {
                Serialize(xml);
            }
        }

        public void Serialize(Stream stream)
        {
            using (var xml = XmlWriter.Create(stream, new XmlWriterSettings { Indent = true }))
            {
                Serialize(xml);
            }
        }

        public void Serialize(string filepath)
        {
            using (var stream = new FileStream(filepath, FileMode.Create, FileAccess.Write))
            {
                Serialize(stream);
            }
        }

        public void Deserialize(XmlReader reader)
        {
            EndDeserialization(LayoutXml.Read(reader));
        }

        public void Deserialize(TextReader reader)
        {
            using (var xml = XmlReader.Create(reader))
            {
                Deserialize(xml);
            }
        }

        public void Deserialize(Stream stream)
        {
            using (var xml = XmlReader.Create(stream))
            {
                Deserialize(xml);
            }
        }

        public void Deserialize(string filepath)
        {
            using (var stream = new FileStream(filepath, FileMode.Open, FileAccess.Read))
            {
                Deserialize(stream);
            }
        }
    }
}
