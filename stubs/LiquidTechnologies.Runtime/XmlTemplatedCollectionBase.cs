// Stand-in for XmlTemplatedCollectionBase<T> of the Liquid XML runtime
// (LiquidTechnologies.Runtime.Net40): the list behind the generated classes' element collections,
// which keeps to the schema's minimum and maximum number of items.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Linq;
using LiquidTechnologies.Runtime;

namespace LiquidTechnologies.Runtime.Net40
{
	/// <summary>
	/// Reads one item per ReadItem call. Items of an XmlObjectInterface type are built through a
	/// constructor that takes the element's local name, and other items are parsed from text. Add
	/// enforces the maximum on every path, while the minimum is checked only by CheckCount after
	/// reading and by Write.
	/// </summary>
	internal interface IXmlCollection
	{
		void ReadItem(XElement element, SerializationContext context);
		void CheckCount();
		void Write(XElement parent, XName itemName);
	}

	public class XmlTemplatedCollectionBase<T> : IEnumerable<T>, IXmlCollection
	{
		private readonly List<T> _items = new List<T>();
		private readonly string _elementName;
		private readonly int _minOccurs;
		private readonly int _maxOccurs;
		private readonly WhitespaceUtils.WhitespaceRule _whitespace;

		/// <param name="maxOccurs">-1 for no upper bound.</param>
		protected XmlTemplatedCollectionBase(string elementName, string ns, int minOccurs, int maxOccurs, WhitespaceUtils.WhitespaceRule whitespace)
		{
			_elementName = elementName;
			_minOccurs = minOccurs;
			_maxOccurs = maxOccurs;
			_whitespace = whitespace;
		}

		public int Count { get { return _items.Count; } }

		public T this[int index] { get { return _items[index]; } }

		public void Add(T item)
		{
			if (_maxOccurs >= 0 && _items.Count >= _maxOccurs)
				throw new LtInvalidValueException("The collection " + _elementName + " can hold no more than " + _maxOccurs + " items");
			_items.Add(item);
		}

		public IEnumerator<T> GetEnumerator() { return _items.GetEnumerator(); }

		IEnumerator IEnumerable.GetEnumerator() { return _items.GetEnumerator(); }

		void IXmlCollection.ReadItem(XElement element, SerializationContext context)
		{
			if (typeof(XmlObjectInterface).IsAssignableFrom(typeof(T)))
			{
				T item = (T)Activator.CreateInstance(typeof(T), element.Name.LocalName);
				((XmlObjectInterface)item).GetBase().Read(element, context);
				Add(item);
			}
			else
			{
				Add((T)Conversions.FromString(element.Value, typeof(T), _whitespace));
			}
		}

		void IXmlCollection.CheckCount()
		{
			if (_items.Count < _minOccurs)
				throw new LtInvalidValueException("The collection " + _elementName + " needs at least " + _minOccurs + " items, it has " + _items.Count);
		}

		void IXmlCollection.Write(XElement parent, XName itemName)
		{
			if (_items.Count < _minOccurs)
				throw new LtInvalidStateException("The collection " + _elementName + " needs at least " + _minOccurs + " items, it has " + _items.Count);
			foreach (T item in _items)
			{
				if (item is XmlObjectInterface)
					parent.Add(((XmlObjectInterface)item).GetBase().Write(itemName));
				else
					parent.Add(new XElement(itemName, Conversions.ToString(item)));
			}
		}
	}
}
