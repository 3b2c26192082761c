// Stands in for ZalrevelWidgets' XmlFileSerializer (outside widget library): writes an object to
// an XML file and reads it back with XmlSerializer.
using System.IO;
using System.Xml.Serialization;

namespace ZalrevelWidgets
{
    public class XmlFileSerializer<T>
    {
        private readonly XmlSerializer serializer = new XmlSerializer(typeof(T));

        public void Serialize(string path, T value)
        {
            using (var stream = File.Create(path))
            {
                serializer.Serialize(stream, value);
            }
        }

        public T Deserialize(string path)
        {
            using (var stream = File.OpenRead(path))
            {
                return (T)serializer.Deserialize(stream);
            }
        }
    }
}
