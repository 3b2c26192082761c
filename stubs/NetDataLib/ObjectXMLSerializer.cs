// Stands in for NetDataLib.ObjectXMLSerializer (outside library): saves an object to an XML file
// and loads it back (XmlSerializer).
using System.IO;
using System.Xml.Serialization;

namespace NetDataLib
{
    public static class ObjectXMLSerializer<T> where T : class
    {
        public static T Load(string path)
        {
            using (FileStream stream = File.OpenRead(path))
                return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
        }

        public static void Save(T obj, string path)
        {
            string directory = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(directory))
                Directory.CreateDirectory(directory);
            using (FileStream stream = File.Create(path))
                new XmlSerializer(typeof(T)).Serialize(stream, obj);
        }
    }
}
