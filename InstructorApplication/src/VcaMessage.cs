/*
 * Message with an Id, a Rev and a name-to-text parameter map, converted to and from XML in the
 * form <Msg Id=.. Rev=..> with one child element per parameter. Parse splits a concatenated string
 * of such messages and builds one object from each piece.
 */
using System;
using System.Collections.Generic;
using System.Security;
using System.Xml;

namespace InstructorApplication
{
    class VcaMessage
    {
        string _id;
        string _rev;

        public VcaMessage(string msg)
        {
            this.Unserialize(msg);
        }

        public VcaMessage(string id, string rev)
        {
            this._id = id;
            this._rev = rev;
        }

        public string Id { get { return this._id; } }

        public string Rev { get { return this._rev; } }

        Dictionary<string, string> parameters = new Dictionary<string, string>();

        public Dictionary<string, string> Parameters { get { return this.parameters; } }

        public static List<VcaMessage> Parse(string input)
        {
            List<VcaMessage> list = new List<VcaMessage>();
            // Split removes the delimiter, so it is added back to each piece; RemoveEmptyEntries
            // drops the empty piece before the first message.
            string[] messages = input.Split(new string[] { "<Msg Id=" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string m in messages) { list.Add(new VcaMessage("<Msg Id=" + m)); }
            return list;
        }

        public bool Unserialize(string msg)
        {
            XmlDocument doc = new XmlDocument();
            // With no resolver, external DTDs and entities are not fetched while loading.
            doc.XmlResolver = null;
            this.parameters.Clear();
            doc.LoadXml(msg);
            // Only a root named Msg fills the fields; otherwise Id and Rev keep their earlier
            // values and the parameters stay empty. LoadXml throws on malformed XML, and the
            // method otherwise returns true.
            XmlNode root = doc.ChildNodes[0];
            if (root.Name == "Msg")
            {
                // A missing Id or Rev attribute leads to a NullReferenceException here.
                this._id = root.Attributes["Id"].Value;
                this._rev = root.Attributes["Rev"].Value;
                // Each child element becomes one parameter by element name; a repeated name keeps
                // the last value.
                foreach (XmlNode node in root.ChildNodes) { this.parameters[node.Name] = node.InnerText; }
            }
            return true;
        }

        public string Serialize()
        {
            // Id, Rev and values are XML-escaped, so text holding < or & comes back
            // unchanged through Unserialize.
            string msg = "<Msg Id=\"" + SecurityElement.Escape(this._id) + "\" Rev=\"" + SecurityElement.Escape(this._rev) + "\">";
            foreach (KeyValuePair<string, string> par in this.parameters)
                msg += $"<{par.Key}>{SecurityElement.Escape(par.Value)}</{par.Key}>";
            msg += "</Msg>";
            return msg;
        }

    }
}
