/*
 * Classes that XmlSerializer maps onto session log XML: times and names become attributes, texts
 * become element content, and argument lists become arrays of Argument elements.
 */
using System;
using System.Xml.Serialization;

namespace LordaLor.SessionLog
{
    /// <summary>
    /// Entries of a session log as the simulator writes it (XML).
    /// </summary>
    public class LogElementType
    {
        /// <summary>
        /// Written as a Time attribute on every entry subclass.
        /// </summary>
        [XmlAttribute]
        public DateTime Time { get; set; }
    }

    public class TextType
    {
        /// <summary>
        /// The text is the element's content, not a child element.
        /// </summary>
        [XmlText]
        public string Value { get; set; }
    }

    public class NameValueType
    {
        [XmlAttribute]
        public string Name { get; set; }
        [XmlAttribute]
        public string Value { get; set; }
    }

    public class InstructorFeedbackType : LogElementType
    {
        public TextType Feedback { get; set; }
        /// <summary>
        /// Serialized as an Arguments element whose Argument children each carry Name and Value
        /// attributes.
        /// </summary>
        [XmlArrayItem("Argument")]
        public NameValueType[] Arguments { get; set; }
    }

    public class CommentType : LogElementType
    {
        public TextType Message { get; set; }
        [XmlArrayItem("Argument")]
        public NameValueType[] Arguments { get; set; }
    }

    public class DrugEventType : LogElementType
    {
        public string DrugId { get; set; }
        public string RouteEnumId { get; set; }
        public string DoseAndUnit { get; set; }
        public double Dose_ISO { get; set; }
        /// <summary>
        /// XmlSerializer writes Dose_ISO only when Dose_ISOSpecified is true, and sets the flag
        /// when reading finds the element; StartedSpecified works the same way for Started.
        /// </summary>
        [XmlIgnore]
        public bool Dose_ISOSpecified { get; set; }
        public string ConcentrationAndUnit { get; set; }
        public bool Started { get; set; }
        [XmlIgnore]
        public bool StartedSpecified { get; set; }
        /// <summary>
        /// Has no Specified flag, so it is always written, as 0 when unset.
        /// </summary>
        public int CapTotalSeconds { get; set; }
    }
}
