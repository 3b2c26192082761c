/*
 * Provides static helpers for the startup code: program-wide flags, typed reads of appSettings,
 * UI-thread dispatch and message boxes, finding and killing processes, XML round trips, enum
 * listing with translated descriptions, and most-recently-used lists stored in ElteNoSettings. The
 * appSettings helpers read the AppSettings field, and CheckAllowWireless and GetIntSetting go
 * through it as well. Restart runs the OnRestart delegate, then launches a new process and exits.
 * GetRecent and SaveRecent use the same four settings collections. SaveRecent keeps each list
 * most-recent-first, so the positions GetRecent returns rank recency.
 */
using ElteNo.Properties;
using SapsCommonResources;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using Log = ElteNoPublic.Tools.Log;
namespace Zalrevel.Startup
{
    public static class Tools
    {
        /// <summary>Name of the program, as titles and messages show it; set by StartupLib.Initialize.</summary>
        public static string ProgramName { get; set; } = "";

        /// <summary>True when this program is the patient monitor rather than the instructor application.</summary>
        public static bool IsPatientMonitor { get; set; }

        public static bool IsInstructorApplication => !IsPatientMonitor;

        /// <summary>The connection is checked by polling instead of by callbacks from the simulator.</summary>
        public static bool UsePolling { get; set; }

        /// <summary>Started with "autolaunch:" (and not "NoAutoConnect"): connect to the local engine without asking.</summary>
        public static bool IsAutoLocalConnect => Environment.CommandLine.Contains("autolaunch:") && !Environment.CommandLine.Contains("NoAutoConnect");

        /// <summary>An error was logged since it was last cleared.</summary>
        public static bool IsError
        {
            // Getter and setter both pass through to the shared Log flag, so clearing it here also
            // clears it for every other reader of Log.IsError.
            get { return Log.IsError; }
            set { Log.IsError = value; }
        }

        /// <summary>
        /// Whether this program may connect to the simulator: always, unless the appSetting "allowWireless"
        /// is false and the simulator is reached over a wireless network.
        /// </summary>
        public static bool CheckAllowWireless(Simulator simulator)
        {
            // A missing setting counts as allowed. A present value goes through
            // Convert.ChangeType, so "false" blocks wireless and non-boolean text throws. With no
            // known IP locations there is nothing to check, and the connection is allowed.
            if (GetAppSettingOrDefault("allowWireless", true) || simulator.IPLocations == null)
                return true;
            // Only locations with a known interface are checked, and a single wireless 802.11
            // interface among them is enough to refuse.
            return !simulator.IPLocations.Any(l => l.NetworkInterface != null &&
                l.NetworkInterface.NetworkInterfaceType == System.Net.NetworkInformation.NetworkInterfaceType.Wireless80211);
        }

        /// <summary>
        /// Returns the default when the key is missing (TryParse fails on null) or the text is not
        /// an integer: "abc" gives defaultValue and "25" gives 25.
        /// </summary>
        public static int GetIntSetting(string settingName, int defaultValue)
        {
            int value;
            return int.TryParse(AppSettings[settingName], out value) ? value : defaultValue;
        }

        /// <summary>Runs the action on the UI thread (at once when there is no WPF application).</summary>
        public static void RunOnUIThread(Action action)
        {
            var app = System.Windows.Application.Current;
            // CheckAccess is true on the dispatcher's own thread, so the action runs directly
            // there. From another thread, Invoke is synchronous, so the caller waits until the
            // action has run on the UI thread.
            if (app == null || app.Dispatcher.CheckAccess())
                action();
            else
                app.Dispatcher.Invoke(action);
        }

        /// <summary>The program's own closing (StartupLib.SetOnRestartDelegate), run before it restarts.</summary>
        public static Action OnRestart;

        /// <summary>Starts the program again with the same arguments and ends this one.</summary>
        public static void Restart()
        {
            OnRestart?.Invoke();
            // Skip(1) drops the executable path. Each remaining argument is wrapped in quotes so
            // that one containing spaces stays a single argument.
            var args = Environment.GetCommandLineArgs().Skip(1).Select(a => "\"" + a + "\"");
            Process.Start(Assembly.GetEntryAssembly().Location, string.Join(" ", args));
            // Runs only after Process.Start has returned, so the new instance is already launched
            // when this one ends.
            Environment.Exit(0);
        }

        /// <summary>
        /// Adapts delegates to IEqualityComparer for LINQ and collections. With the one-argument
        /// constructor every object hashes to 0, so hash-based users such as Distinct or HashSet
        /// put all items in one bucket, and the lambda alone decides equality. A supplied hash must
        /// give equal values for items the lambda calls equal.
        /// </summary>
        public class LambdaComparer<T> : IEqualityComparer<T>
        {
            private readonly Func<T, T, bool> lambdaComparer;
            private readonly Func<T, int> lambdaHash;

            public LambdaComparer(Func<T, T, bool> lambdaComparer) :
                this(lambdaComparer, o => 0)
            {
            }

            public LambdaComparer(Func<T, T, bool> lambdaComparer,
                Func<T, int> lambdaHash)
            {
                if (lambdaComparer == null)
                    throw new ArgumentNullException("lambdaComparer");
                if (lambdaHash == null)
                    throw new ArgumentNullException("lambdaHash");

                this.lambdaComparer = lambdaComparer;
                this.lambdaHash = lambdaHash;
            }

            public bool Equals(T x, T y)
            {
                return lambdaComparer(x, y);
            }

            public int GetHashCode(T obj)
            {
                return lambdaHash(obj);
            }
        }

        /// <summary>
        /// Translates an enum value's display text by trying three keys in turn, moving on whenever
        /// the translator returns null or the key itself. It tries "TypeName_Value" first, then the
        /// bare value name, then the DescriptionAttribute text when the value has one. For
        /// RecentType.SelectedProfiles the first two keys are "RecentType_SelectedProfiles" and
        /// "SelectedProfiles". The result of the last lookup tried is returned.
        /// </summary>
        public static string GetDescription(this Enum value)
        {
            System.Reflection.FieldInfo fi = value.GetType().GetField(value.ToString());
            System.ComponentModel.DescriptionAttribute attribute = Attribute.GetCustomAttribute(fi, typeof(System.ComponentModel.DescriptionAttribute)) as System.ComponentModel.DescriptionAttribute;

            var key = value.GetType().Name + "_" + value.ToString();
            var translatedDiscreption = Translator.gettextTranslate(key, false);
            if (translatedDiscreption == null || translatedDiscreption == key)
            {
                translatedDiscreption = Translator.gettextTranslate(value.ToString(), false);
            }
            if ((translatedDiscreption == null || translatedDiscreption == value.ToString()) && attribute != null)
            {
                translatedDiscreption = Translator.gettextTranslate(attribute.Description,false);
            }

            return translatedDiscreption;
        }

        /// <summary>
        /// Read once when the class is first used; every appSetting helper below reads through this
        /// field.
        /// </summary>
        public static System.Collections.Specialized.NameValueCollection AppSettings = System.Configuration.ConfigurationManager.AppSettings; 
        /// <summary>
        /// A missing key gives defaultValue. A present value is converted with Convert.ChangeType,
        /// which uses the current culture and throws when the text does not fit T, for example
        /// "yes" for bool.
        /// </summary>
        public static T GetAppSettingOrDefault<T>(string settingName, T defaultValue)
        {
            var str = AppSettings[settingName];
            if (str != null)
            {
                return (T)Convert.ChangeType(str, typeof(T));
            }
            return defaultValue;
        }

        /// <summary>
        /// Same conversion as GetAppSettingOrDefault, but a missing key yields default(T): 0, false
        /// or null.
        /// </summary>
        public static T GetAppSetting<T>(string settingName)
        {
            var str = AppSettings[settingName];
            if (str != null)
            {
                return (T)Convert.ChangeType(str, typeof(T));
            }
            return default(T);
        }

        /// <summary>
        /// Groups.Count includes group 0 for the whole match, so a count of 2 means the pattern has
        /// exactly one capture group. Only then is that group's text returned; otherwise the result
        /// is null, for example for a pattern with two groups.
        /// </summary>
        public static string GetRegex(string page, string pattern)
        {
            Match m = Regex.Match(page, pattern);
            if (m.Groups.Count == 2)
            {
                return m.Groups[1].Value;
            }
            return null;
        }

        /// <summary>
        /// Collects the public static fields of the type, which for an enum are its named members,
        /// and parses each name back to its value. Two names that share one value each add an
        /// entry, so the list can hold that value twice.
        /// </summary>
        public static List<Enum> GetNames(Type enumType)
        {
            List<Enum> list = new List<Enum>();
            System.Reflection.FieldInfo[] fi = enumType.GetFields(BindingFlags.Static |
                                 BindingFlags.Public);
            foreach (var f in fi)
            {
                list.Add((Enum)Enum.Parse(enumType, f.Name, true));
            }

            return list;
        }

        /// <summary>
        /// Generic form of GetNames(Type). T has no enum constraint, so a non-enum type with a
        /// public static field fails in Enum.Parse.
        /// </summary>
        public static List<T> GetNames<T>()
        {
            var enumType = typeof(T);
            var list = new List<T>();
            System.Reflection.FieldInfo[] fi = enumType.GetFields(BindingFlags.Static |
                                 BindingFlags.Public);
            foreach (var f in fi)
            {
                list.Add((T)Enum.Parse(enumType, f.Name, true));
            }

            return list;
        }

        /// <summary>
        /// Copies the file into memory in 4096-byte chunks until Read returns 0. Returns false,
        /// leaving data null, when the file does not exist or any exception occurs while opening or
        /// reading. An empty file gives true and an empty array.
        /// </summary>
        public static bool ReadFile(string path, out byte[] data)
        {
            data = null;
            try
            {
                var memoryStream = new MemoryStream();
                if (!File.Exists(path))
                {
                    return false;
                }
                using (FileStream s = new FileStream(path, FileMode.Open, FileAccess.Read))
                {
                    var buffer = new byte[4096];
                    var read = s.Read(buffer, 0, buffer.Length);
                    while (read > 0)
                    {
                        memoryStream.Write(buffer, 0, read);
                        read = s.Read(buffer, 0, buffer.Length);
                    }
                }
                data = memoryStream.ToArray();
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Matches ProcessName, which has no ".exe" extension, case-sensitively against the list.
        /// Every matching process is returned, not only the first, and the result is true when at
        /// least one is found.
        /// </summary>
        public static bool IsRunning(List<string> checkProcessNames, out List<Process> runningProcesses)
        {
            Process[] processes = Process.GetProcesses();
            runningProcesses = new List<Process>();

            foreach (Process process in processes)
            {
                if (checkProcessNames.Contains(process.ProcessName))
                {
                    runningProcesses.Add(process);
                }
            }
            return runningProcesses.Count > 0;
        }
        /// <summary>
        /// Finds other processes with the current process's name, leaving out this one by Id, and
        /// logs each one. Returns true when at least one other instance exists.
        /// </summary>
        public static bool IsAlreadyRunning(out List<int> pids)
        {
            pids = new List<int>();
            Process currentProcess = Process.GetCurrentProcess();
            if (currentProcess == null)
            {
                Log.Info("Unable to get current process");
                return false;
            }
            Process[] processes = Process.GetProcessesByName(currentProcess.ProcessName);

            foreach (var pid in processes)
            {
                if (currentProcess.Id != pid.Id)
                {
                    Log.Info("Old process is still running: {0}", pid.Id);
                    pids.Add(pid.Id);
                }
            }
            return pids.Count > 0;
        }
        /// <summary>
        /// Kills each pid and waits up to 10 seconds for it to exit. A process that does not exit
        /// in time is logged and the loop continues with the rest; the result is false if any of
        /// them timed out.
        /// </summary>
        public static bool KillProcesses(List<int> pids)
        {
            var tryAgain = false;
            foreach (var pid in pids)
            {
                Log.Info("KillProcesses: {0}", pid);
                var process = Process.GetProcessById(pid);
                if (process == null)
                {
                    Log.Info("Unable to get the process to kill");
                    return true; // should be solved by another way
                }
                process.Kill();
                if (!process.WaitForExit(10000))
                {
                    Log.Info("Failed to kill process {0}", process.Id);
                    tryAgain = true;
                }
                else
                {
                    Log.Info("Killed process: {0}", process.Id);
                }
            }
            return !tryAgain;
        }

        /// <summary>
        /// Does nothing and returns false while any "devenv" process is running. Otherwise it kills
        /// every process named serverName, returning true only when at least one was found and all
        /// exited within KillProcesses' wait, and false when none was running.
        /// </summary>
        public static bool TryKillLocalServer(string serverName = "ri_app")
        {
            var serverKilled = false;
            while (true)
            {
                var processes = Process.GetProcessesByName("devenv");
                if (processes.Length > 0)
                {
                    // This is the dev machine - ignore this process
                    break;
                }
                var oldRi_App = Process.GetProcessesByName(serverName);
                var pids = new List<int>();
                foreach (var ri in oldRi_App)
                {
                    pids.Add(ri.Id);
                }
                if (pids.Count > 0)
                {
                    Log.Info("Local " + serverName + " process was still running!");
                    serverKilled = KillProcesses(pids);
                    if(serverKilled)
                    {
                        Thread.Sleep(1500); // give it a second to free the resources (ports)
                    }
                }
                break;
            }
            return serverKilled;
        }
        private const string NewLine = "£";
        /// <summary>
        /// Order matters: "\r\n" is replaced first so a Windows line break becomes one marker, not
        /// two. For example, "a\r\nb\rc\n" becomes "a£b£c£", and null becomes an empty string.
        /// </summary>
        public static string ReplaceNewLines(string result)
        {
            if (result == null)
            {
                return "";
            }
            return result.Replace("\r\n", NewLine).Replace("\n", NewLine).Replace("\r", NewLine);
        }

        /// <summary>
        /// Writes an indented fragment without the XML declaration. Entitize replaces newline
        /// characters with character references so they survive being read back. The empty
        /// namespace mapping keeps the default xsi and xsd declarations off the root element.
        /// </summary>
        public static string ToXml<T>(T t) where T : class
        {
            var settings = new XmlWriterSettings();
            settings.OmitXmlDeclaration = true;
            settings.Indent = true;
            settings.NewLineHandling = NewLineHandling.Entitize;
            var ns = new XmlSerializerNamespaces();
            ns.Add("", "");
            var xmlOverrides = new XmlAttributeOverrides();
            var xmlattrs = new XmlAttributes();
            xmlattrs.XmlIgnore = true;
            var ser = new XmlSerializer(typeof(T), xmlOverrides);
            var writer = new StringWriter();

            using (var xmlWriter = XmlWriter.Create(writer, settings))
            {
                ser.Serialize(xmlWriter, t, ns);
            }
            return writer.ToString();
        }
        /// <summary>
        /// Returns null when the result is not a T. Malformed XML, or a root element that does not
        /// match T, makes Deserialize throw instead.
        /// </summary>
        public static T FromXml<T>(string xml) where T : class
        {
            object obj = null;
            var ser = new XmlSerializer(typeof(T));
            var reader = new StringReader(xml);
            using (var xmlReader = XmlReader.Create(reader))
            {
                obj = ser.Deserialize(xmlReader);
            }
            return obj as T;
        }

        public static void MessageBox(string message)
        {
            System.Windows.MessageBox.Show(message, ProgramName);
        }

        /// <summary>
        /// Both message boxes use ProgramName as the title. The result here is true only for OK, so
        /// closing the box counts as cancel.
        /// </summary>
        public static bool MessageBoxOkCancel(string message)
        {
            return System.Windows.MessageBox.Show(message, ProgramName, MessageBoxButton.OKCancel) == MessageBoxResult.OK;
        }

        public enum RecentType
        {
            SelectedVirtualSimulators,
            SelectedSimulators,
            SelectedDebriefers,
            SelectedProfiles,
        }
        const int MaxRecent = 10;

        /// <summary>
        /// Maps each stored entry to its position, where 0 is the most recently saved because
        /// SaveRecent inserts at the front; ["B","A"] gives B→0 and A→1. An unknown RecentType
        /// gives null, and an unset setting gives an empty dictionary.
        /// </summary>
        public static Dictionary<string, int> GetRecent(RecentType recentType)
        {
            System.Collections.Specialized.StringCollection recent = null;
            switch (recentType)
            {
                case RecentType.SelectedVirtualSimulators:
                    recent = ElteNo.Properties.ElteNoSettings.Default.RecentSelectedVirtualSimulators;
                    break;
                case RecentType.SelectedSimulators:
                    recent = ElteNo.Properties.ElteNoSettings.Default.RecentSelectedSimulators;
                    break;
                case RecentType.SelectedDebriefers:
                    recent = ElteNo.Properties.ElteNoSettings.Default.RecentSelectedDebriefers;
                    break;
                case RecentType.SelectedProfiles:
                    recent = ElteNo.Properties.ElteNoSettings.Default.RecentSelectedProfiles;
                    break;
                default:
                    return null;
            }
            if (recent == null)
            {
                recent = new System.Collections.Specialized.StringCollection();
            }
            var result = new Dictionary<string, int>();
            var order = 0;
            foreach (string r in recent)
            {
                result.Add(r, order++);
            }
            return result;
        }

        /// <summary>
        /// Moves recent to the front of its list, removing an earlier copy so entries stay unique,
        /// then drops the oldest entries beyond MaxRecent, writes the list back and saves the
        /// settings. For example, [A,B,C] with B gives [B,A,C], and a full list of 10 with a new K
        /// gives K followed by the first nine.
        /// </summary>
        public static void SaveRecent(RecentType recentType, string recent)
        {
            System.Collections.Specialized.StringCollection recentCollection = null;
            switch (recentType)
            {
                case RecentType.SelectedVirtualSimulators:
                    recentCollection = ElteNo.Properties.ElteNoSettings.Default.RecentSelectedVirtualSimulators;
                    break;
                case RecentType.SelectedSimulators:
                    recentCollection = ElteNo.Properties.ElteNoSettings.Default.RecentSelectedSimulators;
                    break;
                case RecentType.SelectedDebriefers:
                    recentCollection = ElteNo.Properties.ElteNoSettings.Default.RecentSelectedDebriefers;
                    break;
                case RecentType.SelectedProfiles:
                    recentCollection = ElteNo.Properties.ElteNoSettings.Default.RecentSelectedProfiles;
                    break;
                default:
                    return;
            }
            if (recentCollection == null)
            {
                recentCollection = new System.Collections.Specialized.StringCollection();
            }
            else if (recentCollection.Contains(recent))
            {
                recentCollection.Remove(recent);
            }
            recentCollection.Insert(0, recent);

            while (recentCollection.Count > MaxRecent)
            {
                recentCollection.RemoveAt(recentCollection.Count - 1);
            }

            // Assigning back is what stores the collection created above when the setting was
            // null.
            switch (recentType)
            {
                case RecentType.SelectedVirtualSimulators:
                    ElteNo.Properties.ElteNoSettings.Default.RecentSelectedVirtualSimulators = recentCollection;
                    break;
                case RecentType.SelectedSimulators:
                    ElteNo.Properties.ElteNoSettings.Default.RecentSelectedSimulators = recentCollection;
                    break;
                case RecentType.SelectedDebriefers:
                    ElteNo.Properties.ElteNoSettings.Default.RecentSelectedDebriefers = recentCollection;
                    break;
                case RecentType.SelectedProfiles:
                    ElteNo.Properties.ElteNoSettings.Default.RecentSelectedProfiles = recentCollection;
                    break;
                default:
                    return;
            }
            ElteNo.Properties.ElteNoSettings.Default.Save();
        }

        /// <summary>
        /// Sizes the drop-down to the widest item text, measured in the combo's font, plus 20
        /// pixels, rounded to whole pixels and capped at the width of the screen area holding the
        /// combo. WPF ComboBoxItem entries are measured by their Content text, and all other items
        /// by ToString().
        /// </summary>
        public static void UpdateDropDownWidth(System.Windows.Forms.ComboBox combo)
        {
            Graphics g = combo.CreateGraphics();
            float maxDropDownWidth = 0;

            foreach (var o in combo.Items)
            {
                string content = o is System.Windows.Controls.ComboBoxItem ? (o as System.Windows.Controls.ComboBoxItem).Content.ToString() : o.ToString();
                float lineWidth = g.MeasureString(content, combo.Font).Width;
                maxDropDownWidth = Math.Max(maxDropDownWidth, lineWidth);
            }
            maxDropDownWidth += 20; // Hack for some reason this needs a little bit extra
            var newWidth = (int)decimal.Round((decimal)(float)maxDropDownWidth, 0);

            if (newWidth > Screen.GetWorkingArea(combo).Width)
            {
                newWidth = Screen.GetWorkingArea(combo).Width;
            }
            combo.DropDownWidth = newWidth;
            g.Dispose();
        }
    }
}
