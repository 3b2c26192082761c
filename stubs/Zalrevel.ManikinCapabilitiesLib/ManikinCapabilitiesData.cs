// Stand-in for the capabilities data of the manikin maker's capabilities library
// (Zalrevel.ManikinCapabilitiesLib): which responses each manikin type supports, the groups it
// belongs to (e.g. "Infant", "Child"), the units of response values, the responses that configure
// a manikin type at session start, the value range of a response, and the hardware feature groups
// the simulator has. The real library carries this data inside it; this stand-in reads it from
// ManikinCapabilities.xml beside the assembly (the build ships one; without it no manikin supports
// any response). A Manikin element names one or more manikin types, a Response element one or more
// responses (separated by spaces); a type named in several Manikin elements has all their data:
//   <ManikinCapabilities DataVersion="1">
//     <Manikin Name="SimBaby SimNewB" Groups="Infant"><Response Name="SWEAT"/><Response Name="EyesBlinkRate" Choices="NORMAL FREQUENTLY"/></Manikin>
//     <Manikin Name="ALS_EVT_SimManikin"><Response Name="CURRENCY" Configuration="true"/><Response Name="Do_Start_BP_Control" Min="0" Max="9"/></Manikin>
//     <ResponseUnit Name="HR" Unit="bpm"/>
//     <HwFeatureGroup Name="FetalPackageFeatureFlag"/>
//   </ManikinCapabilities>
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Zalrevel.ManikinCapabilitiesLib.Enumerations;

namespace Zalrevel.ManikinCapabilitiesLib
{
	public class ManikinCapabilitiesData
	{
		public string DataVersion { get; private set; } = "";
		public Dictionary<ManikinNameEnum, HashSet<string>> Responses { get; } = new Dictionary<ManikinNameEnum, HashSet<string>>();
		public Dictionary<ManikinNameEnum, HashSet<string>> Groups { get; } = new Dictionary<ManikinNameEnum, HashSet<string>>();
		public Dictionary<string, string> ResponseValueUnits { get; } = new Dictionary<string, string>();
		/// <summary>Per manikin type, the values a response can take on it (in the data's order).</summary>
		public Dictionary<ManikinNameEnum, Dictionary<string, List<string>>> Choices { get; } = new Dictionary<ManikinNameEnum, Dictionary<string, List<string>>>();
		/// <summary>Per manikin type, the responses set up once at session start (in the data's order).</summary>
		public Dictionary<ManikinNameEnum, List<string>> ConfigurationResponses { get; } = new Dictionary<ManikinNameEnum, List<string>>();
		/// <summary>Per manikin type, the lowest and highest value of the responses that have a range.</summary>
		public Dictionary<ManikinNameEnum, Dictionary<string, double[]>> Ranges { get; } = new Dictionary<ManikinNameEnum, Dictionary<string, double[]>>();
		public HashSet<string> HwFeatureGroups { get; } = new HashSet<string>();

		public static ManikinCapabilitiesData Load()
		{
			return Load(Path.Combine(Path.GetDirectoryName(typeof(ManikinCapabilitiesData).Assembly.Location), "ManikinCapabilities.xml"));
		}

		public static ManikinCapabilitiesData Load(string path)
		{
			ManikinCapabilitiesData data = new ManikinCapabilitiesData();
			if (!File.Exists(path))
				return data;
			XElement root = XElement.Load(path);
			data.DataVersion = (string)root.Attribute("DataVersion") ?? "";
			foreach (XElement manikin in root.Elements("Manikin"))
			{
				foreach (ManikinNameEnum name in Names(manikin).Select(n => (ManikinNameEnum)Enum.Parse(typeof(ManikinNameEnum), n)))
				{
					if (!data.Responses.ContainsKey(name))
					{
						data.Groups[name] = new HashSet<string>();
						data.Responses[name] = new HashSet<string>();
						data.Choices[name] = new Dictionary<string, List<string>>();
						data.ConfigurationResponses[name] = new List<string>();
						data.Ranges[name] = new Dictionary<string, double[]>();
					}
					data.Groups[name].UnionWith(((string)manikin.Attribute("Groups") ?? "").Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries));
					foreach (XElement response in manikin.Elements("Response"))
					{
						foreach (string responseName in Names(response))
						{
							data.Responses[name].Add(responseName);
							data.Choices[name][responseName] = new List<string>(((string)response.Attribute("Choices") ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
							if ((bool?)response.Attribute("Configuration") == true)
								data.ConfigurationResponses[name].Add(responseName);
							if (response.Attribute("Min") != null && response.Attribute("Max") != null)
								data.Ranges[name][responseName] = new[] { (double)response.Attribute("Min"), (double)response.Attribute("Max") };
						}
					}
				}
			}
			foreach (XElement unit in root.Elements("ResponseUnit"))
				data.ResponseValueUnits[(string)unit.Attribute("Name")] = (string)unit.Attribute("Unit");
			foreach (XElement group in root.Elements("HwFeatureGroup"))
				data.HwFeatureGroups.Add((string)group.Attribute("Name"));
			return data;
		}

		private static string[] Names(XElement element)
		{
			return ((string)element.Attribute("Name")).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		}
	}
}
