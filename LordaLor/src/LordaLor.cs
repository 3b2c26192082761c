using System;
using System.Collections.Generic;
using System.Xml;
using LordaLor.Protocol;
using System.IO;

namespace LordaLor
{
    /// <summary>
    /// Min and Max are stored as given; nothing enforces Min &lt;= Max.
    /// </summary>
    public class NumericRange
    {
        public double Min { get; private set; }
        public double Max { get; private set; }

        public NumericRange(double min, double max)
        {
            this.Min = min;
            this.Max = max;
        }
    }

    public class SessionLogEventArgs : EventArgs
    {
        public bool WasReloaded { get; internal set; }
        public IEnumerable<SessionLog.LogElementType> NewItems { get; internal set; }
    }

    /// <summary>
    /// Loads the xml file containing all the human readable
    /// descriptions of various parameters and generates 
    /// on the fly a list that can be queried based on the 
    /// string names of the parameters.
    /// Very advanced stuff. For developers only.
    /// </summary>
    internal class ModelParameterDocumentation
    {
        Dictionary<string, string> namemap;
        Dictionary<string, string> invertednamemap;
        Dictionary<string, string> documentation = new Dictionary<string, string>();

        public ModelParameterDocumentation(Dictionary<string, string> namemap)
        {
            this.namemap = namemap;
            this.invertednamemap = new Dictionary<string, string>();
            foreach (KeyValuePair<string, string> entry in namemap)
            {
                // Inverting requires model names to be unique; a repeated value in namemap makes
                // Add throw an ArgumentException and the constructor fails.
                invertednamemap.Add(entry.Value, entry.Key);
            }

            string docs;
            ProtectedFile prot = new ProtectedFile();
            prot.DecryptData(ModelParameterDocumentationData.Data, out docs);

            System.Xml.XmlDocument docs1 = new XmlDocument();
            // The decrypted text is parsed from memory, so no plain copy is written to disk.
            StringReader reader = new StringReader(docs);
            docs1.Load(reader);
            reader.Close();
            ParseData(docs1);
        }

        private void ParseData(System.Xml.XmlDocument doc)
        {
            // Only the first "Parameters" element is read; if none exists the indexer returns null
            // and this throws. Every child node is expected to carry both attributes, so comments
            // or whitespace nodes would fail on a null attribute.
            foreach (XmlNode n in doc.GetElementsByTagName("Parameters")[0].ChildNodes)
            {
                XmlAttribute nameattr = n.Attributes["nameonserver"];
                XmlAttribute descriptattr = n.Attributes["description"];
                string realname;
                if (!invertednamemap.TryGetValue(nameattr.Value, out realname))
                {
                    realname = nameattr.Value; // Parameters which are not part of a model keep their server name
                }
                // Add throws if two entries map to the same name, including a server name that
                // collides with a model name already used.
                documentation.Add(realname, descriptattr.Value);
            }
        }

        /// <summary>
        /// Given the short (eg "hrate") name of the
        /// parameter it returns the longer
        /// human readable description.
        /// Returns null if the parameter was not found.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public string GetDescription(string name)
        {
            string ret;
            // On a miss TryGetValue leaves ret null, which gives the documented null return.
            // Lookup is case-sensitive, and a null name throws.
            documentation.TryGetValue(name, out ret);
            return ret;
        }

    }

}
