/*
 * Static public entry points. Most methods forward event and response lookups to
 * ManikinCapabilities. GetEnumValues narrows an enum's values to those a response's settings
 * allow, FromXml and ToXml round-trip objects through XmlSerializer, and the two factories
 * construct a Manikin, passing false with optional SDK credentials for IManikin and true with no
 * credentials for the baseboard.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml.XPath;
using ICSharpCode.SharpZipLib.Zip;

namespace LordaLor
{
    public static class Tools
    {
        public static IDictionary<string, EventInfoType> GetAllEvents()
        {
            return ManikinCapabilities.GetAllEvents();
        }

        public static bool IsResponseSupported(ManikinNameEnum manikinType, Scenario.ResponseEnum responseEnum)
        {
            return ManikinCapabilities.IsResponseSupported(manikinType, responseEnum);
        }
        
        public static IResponse GetResponse(string responseName)
        {
            return ManikinCapabilities.GetResponse(responseName);
        }
        public static IResponse GetResponse(Scenario.ResponseEnum responseEnum)
        {
            return ManikinCapabilities.GetResponse(responseEnum);
        }
        public static string GetResponseName(Scenario.ResponseEnum responseEnum)
        {
            return ManikinCapabilities.GetResponseName(responseEnum);
        }
        public static Scenario.ResponseEnum? GetResponseEnum(string responseString)
        {
            return ManikinCapabilities.GetResponseEnum(responseString);
        }
        public static Type GetEnumTypeFromResponseName(string responseString)
        {
            return ManikinCapabilities.GetEnumTypeFromParameterName(responseString);
        }




        /// <summary>
        /// Returns every value of E when response is null or its settings give no enum range,
        /// otherwise only the values named in the range, in the range's order. Example: if E has
        /// Low, Medium and High and the range lists High then Low, the result is High, Low. Throws
        /// when the response's DataType is not E or when required dependent values are missing.
        /// </summary>
        public static IEnumerable<E> GetEnumValues<E>(IResponse response, ManikinNameEnum? manikin = null, IEnumerable<KeyValuePair<Scenario.ResponseEnum, string>> dependentResponseValues = null) where E : struct, IComparable
        {
            // Enum.GetValues yields the members sorted by their underlying value; this full list
            // is the fallback result.
            List<E> values = System.Enum.GetValues(typeof(E)).Cast<E>().ToList();
            if (response == null)
            {
                return values;
            }
            if (response.DataType != typeof(E))
            {
                throw new ManikinException(string.Format("The given response has a different type ({0}) than the generic parameter ({1})", response.DataType, typeof(E)));
            }
            // A response that depends on others needs their current values to pick its settings,
            // so a null list is rejected even when a manikin is given.
            if (response.DependsOn.Any() && dependentResponseValues == null)
            {
                throw new ManikinException(string.Format("The response depends on some other responses, see the IResponse.DependsOn property"));
            }
            IResponseSetting settings = response.GetSettings(manikin, dependentResponseValues);
            // Missing settings or an empty range both count as unrestricted.
            if (settings == null || settings.EnumRange == null || settings.EnumRange.Count() == 0)
            {
                return values;
            }
            
            // the settings enum range is limiting
            values.Clear();
            foreach (var v in settings.EnumRange)
            {
                E result;
                // Range names must match member names exactly in case; a name E does not define
                // throws instead of being skipped.
                if (!System.Enum.TryParse(v, out result))
                {
                    throw new ManikinException(string.Format("Unable to parse enumeration value '{0}' for type '{1}'", v, typeof(E)));
                }
                values.Add(result);
            }
            return values.AsReadOnly();
        }





        /// <summary>
        /// Deserializes with a new XmlSerializer for T; malformed XML makes the serializer throw,
        /// and the as cast yields null if the result is not a T.
        /// </summary>
        public static T FromXml<T>(string xml) where T : class
        {
            System.Xml.Serialization.XmlSerializer xmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(T));
            using (StringReader textReader = new StringReader(xml))
            {
                return xmlSerializer.Deserialize(textReader) as T;
            }
        }

        /// <summary>
        /// Serializes t without an XML declaration, optionally indented.
        /// </summary>
        public static string ToXml<T>(T t, bool indent = false)
        {
            System.Xml.XmlWriterSettings writerSettings = new System.Xml.XmlWriterSettings();
            writerSettings.OmitXmlDeclaration = true;
            if (indent)
            {
                // http://stackoverflow.com/questions/14369958/how-to-disable-closing-tag-line-breaks-when-indent-true-c-sharp-xml
                writerSettings.Indent = true;
                // Entitize writes line breaks inside text as character references, so adding
                // indentation does not alter text content.
                writerSettings.NewLineHandling = System.Xml.NewLineHandling.Entitize;
            }

            System.Xml.Serialization.XmlSerializerNamespaces nameSpacesToUse = new System.Xml.Serialization.XmlSerializerNamespaces();
            // Registering only the empty prefix with an empty namespace stops the serializer from
            // adding its default xsi and xsd namespace declarations to the root.
            nameSpacesToUse.Add("", "");

            System.Xml.Serialization.XmlSerializer xmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(T));
            StringWriter textWriter = new StringWriter();
            using (System.Xml.XmlWriter xmlWriter = System.Xml.XmlWriter.Create(textWriter, writerSettings))
            {
                xmlSerializer.Serialize(xmlWriter, t, nameSpacesToUse);
            }
            // Read only after the XmlWriter's using block has disposed it, so all buffered output
            // has reached textWriter.
            return textWriter.ToString();
        }
        public static IManikin CreateManikin(
            string SDKUserID       = null,
            string SDKUserEnigmaKey = null
            )
        {
            return new Manikin(false, SDKUserID, SDKUserEnigmaKey);
        }
        public static Baseboard.IBaseboard CreateBaseboard()
        {
            return new Manikin(true, null, null);
        }
    }
}
