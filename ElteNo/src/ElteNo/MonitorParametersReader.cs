/*
 * Fetches the session's monitor parameter definitions from the server and turns them into an array
 * of MonitorParameter objects. The XML file is first found in the server's session listing and
 * downloaded into the local session folder. The user-defined variable list is indexed by name to
 * give each parameter its type, and the file is deserialized with unknown elements and attributes
 * ignored. Each entry then gets defaults for title, events and alarm text wherever the XML leaves
 * them out.
 */
using System;
using System.IO;
using System.Windows.Forms;
using NetClientLib;
using Zalrevel.ScenarioFileLib;
using ObsaVex;
using NetDataLib;
using Zalrevel.ScenarioFile;
using System.Collections.Generic;
using LiquidTechnologies.Runtime;

namespace ElteNo
{
	public class MonitorParametersReader
	{
		public static MonitorParameter[] getMonitorParameters()
		{
			// Returned unchanged, as an empty array, when the file is not listed, the download
			// fails or the XML cannot be parsed.
			MonitorParameter[] toReturn = new MonitorParameter[0];
			string fileName = Path.Combine( FolderManager.get().GetCurrentSessionFolder(), "MonitorParameters.xml" );
			// The && short-circuits, so the download is only tried when the listing of the session
			// directory contains the file.
			if ( NetClientManager.sGet().getFilesInDirectory( "{Session}", false, "MonitorParameters.xml" ).Length > 0 &&
				NetClientManager.sGet().downloadFileAndWait( Path.Combine( "CurrentSession", "MonitorParameters.xml" ), fileName ) )
			{
				string[] userDefinedVariables = NetClientManager.sGet().GetUserDefinedVariables();
				Dictionary<string, int> userDefinedIndexDict = new Dictionary<string, int>();
				foreach ( string userDefinedVariableString in userDefinedVariables )
				{
					// The key is the text before the first semicolon and the type is the single
					// character just before the last semicolon, so "Pulse;x;2;y" gives "Pulse" →
					// 2. A repeated name keeps its last entry, and a non-digit in that position
					// makes Int32.Parse throw.
					userDefinedIndexDict[ userDefinedVariableString.Substring( 0, userDefinedVariableString.IndexOf( ';' ) ) ] = Int32.Parse( userDefinedVariableString.Substring( userDefinedVariableString.LastIndexOf( ';' ) - 1, 1 ) );
				}
				MonitorParameters monitorParameters = null;
				
				SerializationContext sc = new SerializationContext();
				sc.IgnoreUnknownElements = true;
				sc.IgnoreUnknownAttributes = true;
				using ( StreamReader sr = File.OpenText( fileName ) )
				{
					try
					{
						monitorParameters = ( MonitorParameters ) Zalrevel.ScenarioFile.ClassFactory.FromXml( sr.ReadToEnd(), sc );
					}
					catch ( Exception e )
					{
						// A parse failure is reported and leaves monitorParameters null, so the
						// empty array is returned.
						ClientWarningManager.@get().reportException( e );
					}
				}
				if ( monitorParameters != null )
				{
					// Sized to the collection, and count fills it in collection order.
					toReturn = new MonitorParameter[monitorParameters.MonitorParameterCol.Count];
					int count = 0;
					foreach ( MonitorParameterType monitorParameterType in monitorParameters.MonitorParameterCol )
					{
						MonitorParameter monitorParameter = new MonitorParameter();
						monitorParameter.paramName = monitorParameterType.PrimaryVariableName;

						// Names missing from the user-defined list keep the type that
						// MonitorParameter starts with.
						if ( userDefinedIndexDict.ContainsKey( monitorParameter.paramName ) )
						{
							monitorParameter.type = userDefinedIndexDict[ monitorParameter.paramName ];
						}
						// Type 3 is the only type whose choice list is fetched from the server.
						if ( monitorParameter.type == 3 )
						{
							monitorParameter.choices = NetClientManager.sGet().GetUserDefinedVariableChoices( monitorParameter.paramName );
						}

						if ( monitorParameterType.IsValidTitle )
						{
							monitorParameter.title = monitorParameterType.Title;
						}
						else
						{
							monitorParameter.title = monitorParameter.paramName;
						}
						monitorParameter.maxValue = monitorParameterType.UpperLimit;
						monitorParameter.minValue = monitorParameterType.LowerLimit;
						monitorParameter.decimals = monitorParameterType.Decimals;
						if ( monitorParameterType.IsValidUnit )
						{
							monitorParameter.unit = monitorParameterType.Unit;
						}
						monitorParameter.color = monitorParameterType.Color;

						if ( monitorParameterType.IsValidOnEvent )
						{
							monitorParameter.onEvent = monitorParameterType.OnEvent;
						}
						else
						{
							// Built from the title, which is why the title is set first; a title
							// of "SpO2" gives "Custom.Event.Monitor SpO2 on".
							monitorParameter.onEvent = "Custom.Event.Monitor " + monitorParameter.title + " on";
						}
						if ( monitorParameterType.IsValidOffEvent )
						{
							monitorParameter.offEvent = monitorParameterType.OffEvent;
						}
						else
						{
							monitorParameter.offEvent = "Custom.Event.Monitor " + monitorParameter.title + " off";
						}

						// Without an Alarms element the alarm fields keep their defaults, and a
						// missing low or high alarm leaves that AlarmSettings unassigned.
						if ( monitorParameterType.Alarms != null )
						{
							if ( monitorParameterType.Alarms.IsValidAlarmsAreSevere )
							{
								monitorParameter.alarmsAreSevere = monitorParameterType.Alarms.AlarmsAreSevere;
							}
							if ( monitorParameterType.Alarms.IsValidAlarmText )
							{
								monitorParameter.alarmText = monitorParameterType.Alarms.AlarmText;
							}
							else
							{
								monitorParameter.alarmText = monitorParameter.title;
							}
							if ( monitorParameterType.Alarms.LowAlarm != null )
							{
								monitorParameter.lowerAlarm = new AlarmSettings();
								monitorParameter.lowerAlarm.limit = monitorParameterType.Alarms.LowAlarm.DefaultAlarmLimit;
								monitorParameter.lowerAlarm.minValue = monitorParameterType.Alarms.LowAlarm.MinValue;
								monitorParameter.lowerAlarm.maxValue = monitorParameterType.Alarms.LowAlarm.MaxValue;
								monitorParameter.lowerAlarm.stepSize = monitorParameterType.Alarms.LowAlarm.StepSize;
							}
							if ( monitorParameterType.Alarms.HighAlarm != null )
							{
								monitorParameter.upperAlarm = new AlarmSettings();
								monitorParameter.upperAlarm.limit = monitorParameterType.Alarms.HighAlarm.DefaultAlarmLimit;
								monitorParameter.upperAlarm.minValue = monitorParameterType.Alarms.HighAlarm.MinValue;
								monitorParameter.upperAlarm.maxValue = monitorParameterType.Alarms.HighAlarm.MaxValue;
								monitorParameter.upperAlarm.stepSize = monitorParameterType.Alarms.HighAlarm.StepSize;
							}

						}
						toReturn[count] = monitorParameter;
						count++;
					}
				}
			}
			return toReturn;
		}
	}
}
