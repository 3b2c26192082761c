using System.Collections.Generic;
using ElteNo.PluginSecurity.Models;

namespace ElteNo.PluginSecurity.Services
{
	/// <summary>
	/// Stores plugin info and the action chosen for each plugin.
	/// </summary>
	public interface IPluginRepository
	{
		List<PluginDetailedInfo> GetAllPluginsInfo();
		/// <summary>
		/// params lets callers pass any number of actions as a filter.
		/// </summary>
		List<PluginDetailedInfo> GetPluginsInfoWithSelectedActions(params PluginActionTypeEnum[] actions);
		bool IsAnyPluginsWithSelectedActions(params PluginActionTypeEnum[] actions);
		/// <summary>
		/// Each tuple pairs a plugin id with its new action. Id is the key for the update.
		/// </summary>
		void UpdatePluginsAction(List<(string PluginId, PluginActionTypeEnum PluginAction)> updatedPluginsAction);
		void WritePluginsInfo(List<PluginDetailedInfo> plugins);
		bool IsAnyPlugins();
		/// <summary>
		/// Marks each named plugin as installed or not installed.
		/// </summary>
		void UpdatePluginsInstalledState(List<(string PluginId, bool IsInstalled)> plugins);
	}
}
