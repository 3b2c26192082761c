/*
 * Holds one shared instance of each library for the whole application, reached through read-only
 * static properties. SetupParameters must run before those libraries are used, and Dispose
 * disposes only the libraries it registered. The plugin manager is the one instance created on
 * first access rather than at type initialization.
 */
using System;
using System.Collections.Generic;

namespace InstructorApplication
{
	static class Global
	{
		/// <summary>
		/// Dispose walks this list, so a library is disposed here only if SetupParameters added it.
		/// </summary>
		static List<IDisposable> disposableLibs = new List<IDisposable>();

		static EventLib eventLib = new EventLib();
		static SessionLib sessionLib = new SessionLib();
		static StatusLib statusLib = new StatusLib();
		static VcaLib vcaLib = new VcaLib();
		static MainWindowLib mainWindow = new MainWindowLib();
		static PluginManager pluginManager = null; // Delay it.

		public static void SetupParameters()
		{
			sessionLib.SetupParameters();
			statusLib.SetupParameters();
			vcaLib.SetupParameters();
			eventLib.SetupParameters();
			// vcaLib is the only library registered for disposal.
			disposableLibs.Add(vcaLib);
		}
		public static void Dispose()
		{
			foreach (var lib in disposableLibs)
			{
				lib.Dispose();
			}
		}
		public static EventLib EventLib
		{
			get
			{
				return eventLib;
			}
		}
		public static SessionLib SessionLib
		{
			get
			{
				return sessionLib;
			}
		}
		public static StatusLib StatusLib
		{
			get
			{
				return statusLib;
			}
		}
		public static VcaLib VcaLib
		{
			get
			{
				return vcaLib;
			}
		}

		public static MainWindowLib MainWindowLib
		{
			get
			{
				return mainWindow;
			}
		}

		public static PluginManager PluginManager
		{
			get
			{
				// Created on the first read of the property, so merely touching Global does not
				// construct a PluginManager.
				if (pluginManager == null)
					pluginManager = new PluginManager();

				return pluginManager;
			}
		}
	}
}
