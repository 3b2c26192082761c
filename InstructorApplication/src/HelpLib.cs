/*
 * Opens the help documentation and the about screen. Help is shown by finding the documentation
 * viewer executable in a LocalMachine registry key and starting it with a doc= argument naming the
 * help file. The about screen points at a license HTML page under the application folder and shows
 * the data versions of the manikin and event capabilities.
 */
using System;
using System.Linq;
using System.IO;
using System.Diagnostics;
using System.Reflection;
using Zalrevel.ManikinCapabilitiesHelper;
using SapsCommonResources;

namespace InstructorApplication
{
	static class HelpLib
	{
		static void ShowHelpFile(string helpFile)
		{
			// Lookup from registry
			string targetExePath = "";
			// Any exception here, such as a missing key (OpenSubKey returns null) or a missing
			// LaunchPath value, switches to the fallback, which combines the same key's Path value
			// with the executable name; an exception in the fallback propagates to the caller.
			try
			{
				Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\Zalrevel Medical\Zalrevel Documentation Viewer");
				targetExePath = key.GetValue("LaunchPath").ToString();
			}
			catch // Try the old path registration
			{
				Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\Zalrevel Medical\Zalrevel Documentation Viewer");
				targetExePath = Path.Combine(key.GetValue("Path").ToString(), "DocumentationViewer.exe");
			}

			string arg = "doc=" + helpFile;
			Process.Start(new ProcessStartInfo() { FileName = targetExePath, Arguments = arg });
		}

		public static void ShowHelp()
		{
			ShowHelpFile("LLEAPHelp");
		}

		/// <summary>
		/// Shows the user defined about screen and a list of versions
		/// </summary>
		public static void ShowAbout()
		{
			string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
			// Strips a trailing build folder so Resources resolves beside it: 6 and 8 are the
			// lengths of "Debug" and "Release" plus one separator, so a path ending in \bin\Debug
			// becomes one ending in \bin.
			if (path.EndsWith("Debug"))
			{
				path = path.Substring(0, path.Length - 6);
			}
			else if (path.EndsWith("Release"))
			{
				path = path.Substring(0, path.Length - 8);
			}
			// Built by plain concatenation with backslashes and passed to the about window as a
			// file URL.
			string licensePath = "file://" + path + @"\Resources\Licenses\LegalInfo.html";
			SapsCommonResources.AboutView.ShowWindow(licensePath, Translator.gettextTranslate("Title_AdditionalVersionInformation"),
				   string.Format(Translator.gettextTranslate("AboutCapabiliesVersions_Format"),
				   ManikinCapabilitiesModel.get().Capabilities.DataVersion, ManikinCapabilitiesModel.get().EventCapabilities.DataVersion));
		}
	}
}
