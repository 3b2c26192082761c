/*
 * Makes a generic dictionary readable and writable by XmlSerializer. Each entry becomes an item
 * element holding a key element and a value element, and each of these is serialized by its own
 * XmlSerializer for TKey or TValue.
 */
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace ElteNo
{
	[XmlRoot("dictionary")]
    public class SerializableDictionary<TKey, TValue>
	: Dictionary<TKey, TValue>, IXmlSerializable
    {
		public System.Xml.Schema.XmlSchema GetSchema() { return null; }

		public void ReadXml(System.Xml.XmlReader reader)
        {
			XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
			XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));

			// An empty element such as <dictionary/> has no end tag, so after Read the method
			// returns without looking for one.
			bool wasEmpty = reader.IsEmptyElement;
			reader.Read();

			if (wasEmpty)
				return;

			while (reader.NodeType != System.Xml.XmlNodeType.EndElement)
            {
				reader.ReadStartElement("item");

				reader.ReadStartElement("key");
				TKey key = (TKey)keySerializer.Deserialize(reader);
				reader.ReadEndElement();

				reader.ReadStartElement("value");
				TValue value = (TValue)valueSerializer.Deserialize(reader);
				reader.ReadEndElement();

				// Add throws on a duplicate key, and entries are added to whatever the dictionary
				// already holds.
				this.Add(key, value);

				reader.ReadEndElement();
				// Skips whitespace so that the loop test sees either the next item or the
				// wrapper's end tag.
				reader.MoveToContent();
			}
			reader.ReadEndElement();
		}

		public void WriteXml(System.Xml.XmlWriter writer)
        {
			XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
			XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));

			// The wrapper element is written by the caller, so only the items are written here, in
			// the dictionary's enumeration order.
			foreach (TKey key in this.Keys)
            {
				writer.WriteStartElement("item");

				writer.WriteStartElement("key");
				keySerializer.Serialize(writer, key);
				writer.WriteEndElement();

				writer.WriteStartElement("value");
				TValue value = this[key];
				valueSerializer.Serialize(writer, value);
				writer.WriteEndElement();

				writer.WriteEndElement();
			}
		}
    }
}
