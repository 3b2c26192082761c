// Stand-in for the event library data of the manikin maker's capabilities library
// (Zalrevel.ManikinCapabilitiesLib): the units of event values. Read from EventCapabilities.xml
// beside the assembly (the build ships one; without it no event has a unit):
//   <EventCapabilities DataVersion="1"><EventUnit Name="Zalrevel.Event.X" Unit="ml"/></EventCapabilities>
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

namespace Zalrevel.ManikinCapabilitiesLib
{
	public class EventCapabilitiesData
	{
		public string DataVersion { get; private set; } = "";
		public Dictionary<string, string> EventValueUnits { get; } = new Dictionary<string, string>();

		public static EventCapabilitiesData Load()
		{
			EventCapabilitiesData data = new EventCapabilitiesData();
			string path = Path.Combine(Path.GetDirectoryName(typeof(EventCapabilitiesData).Assembly.Location), "EventCapabilities.xml");
			if (!File.Exists(path))
				return data;
			XElement root = XElement.Load(path);
			data.DataVersion = (string)root.Attribute("DataVersion") ?? "";
			foreach (XElement unit in root.Elements("EventUnit"))
				data.EventValueUnits[(string)unit.Attribute("Name")] = (string)unit.Attribute("Unit");
			return data;
		}
	}
}
