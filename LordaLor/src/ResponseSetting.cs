/*
 * Reads one settings XML element into a default value string, an optional list of allowed enum
 * value names and an optional numeric range. The constructor does all parsing once; afterwards the
 * element is only kept through Element, and EnumRange is handed out as a read-only view.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Xml.XPath;
using System.Globalization;

namespace LordaLor
{
    internal class ResponseSetting : IResponseSetting
    {
        public string DefaultValue { get; set; }
        private List<string> enumRange = new List<string>();
        public IEnumerable<string> EnumRange
        {
            get
            {
                return enumRange.AsReadOnly();
            }
        }
        public NumericRange NumericRange { get; set; }
        public XElement Element { get; private set; }

        public ResponseSetting(XElement element)
        {
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }
            Element = element;
            // The Default attribute is required; when it is missing, reading .Value throws before
            // any other child is read.
            DefaultValue = element.Attribute("Default").Value;
            enumRange.Clear();
            XElement xEnumRange = element.XPathSelectElement("EnumRange");
            if (xEnumRange != null)
            {
                // Values are kept in document order and duplicates are not removed, so consumers
                // see the range exactly as written.
                foreach (XElement xValidEnumValue in xEnumRange.XPathSelectElements("ValidEnumValue"))
                {
                    enumRange.Add(xValidEnumValue.Value);
                }
            }

            // Null means no numeric limit; it stays null unless a NumericRange child is present.
            NumericRange = null;
            {
                XElement xNumericRange = element.XPathSelectElement("NumericRange");
                if (xNumericRange != null)
                {
                    // Min and Max are parsed with the invariant culture, so "1.5" reads as one and
                    // a half on every machine; a missing or non-numeric attribute throws.
                    double min = double.Parse(xNumericRange.Attribute("Min").Value, CultureInfo.InvariantCulture);
                    double max = double.Parse(xNumericRange.Attribute("Max").Value, CultureInfo.InvariantCulture);
                    NumericRange = new NumericRange(min, max);
                }
            }
        }
    }
}
