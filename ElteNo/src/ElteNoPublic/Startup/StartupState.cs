/*
 * Holds the start-up wizard's choices and progress flags, and stores the choices as XML in a user
 * setting. Load deserializes that setting and falls back to a new, empty state when the setting is
 * empty or cannot be read. Save serializes the state and writes the settings file. Properties
 * marked XmlIgnore are neither written nor read, so the connection and progress flags start false
 * after every Load. Configuration errors go to the static handler when one is set; other failures
 * are logged and swallowed, so neither method throws from those paths.
 */
using System;
using System.Configuration;
using System.IO;
using System.Xml.Serialization;
using ElteNo.Properties;
using Zalrevel.Startup;
using Log = ElteNoPublic.Tools.Log;

namespace ElteNoPublic.Startup
{
    /// <summary>
    /// What the start-up wizard has chosen and reached so far (simulator, debriefing system, profile, ...).
    /// The choices are kept as XML in the StartupState user setting, so the next start can offer them again.
    /// </summary>
    public class StartupState
    {
        public interface IConfigurationErrorsHandler
        {
            void HandleConfigurationErrorsException(ConfigurationErrorsException ex);
        }

        /// <summary>
        /// Shared by Load and Save; while it is null, configuration errors are dropped without
        /// logging.
        /// </summary>
        public static IConfigurationErrorsHandler ConfigurationErrorsHandler { get; set; }

        public Simulator Simulator { get; set; }
        public Debriefing Debriefing { get; set; }
        public string Profile { get; set; }
        public bool LatestSessionWasAuto { get; set; }

        [XmlIgnore] public bool SimulatorConnected { get; set; }
        [XmlIgnore] public bool DebriefingConnected { get; set; }
        [XmlIgnore] public bool AppStarted { get; set; }
        [XmlIgnore] public bool HasCheckedLicense { get; set; }
        [XmlIgnore] public bool Ongoing { get; set; }
        [XmlIgnore] public bool DoExpressStart { get; set; }

        /// <summary>
        /// Reads the saved setting anew on each call and returns false when nothing is saved or it
        /// cannot be read.
        /// </summary>
        public static bool LatestWasAuto()
        {
            return Load().LatestSessionWasAuto;
        }

        /// <summary>
        /// An express start reuses the saved simulator: it needs one.
        /// </summary>
        public bool PrepareExpressStart()
        {
            DoExpressStart = Simulator != null;
            return DoExpressStart;
        }

        public static StartupState Load()
        {
            try
            {
                string xml = ElteNoSettings.Default.StartupState;
                if (!string.IsNullOrEmpty(xml))
                {
                    using (var reader = new StringReader(xml))
                    {
                        // A malformed XML text makes XmlSerializer throw an
                        // InvalidOperationException, which the general catch logs.
                        return (StartupState)new XmlSerializer(typeof(StartupState)).Deserialize(reader);
                    }
                }
            }
            catch (ConfigurationErrorsException ex)
            {
                if (ConfigurationErrorsHandler != null)
                {
                    ConfigurationErrorsHandler.HandleConfigurationErrorsException(ex);
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Could not read the saved start-up state");
            }
            // Reached for an empty setting as well as after any handled failure.
            return new StartupState();
        }

        public static void Save(StartupState state)
        {
            try
            {
                using (var writer = new StringWriter())
                {
                    new XmlSerializer(typeof(StartupState)).Serialize(writer, state);
                    // The setting is assigned only after serialization succeeds, so a throwing
                    // Serialize leaves the stored setting unchanged.
                    ElteNoSettings.Default.StartupState = writer.ToString();
                }
                ElteNoSettings.Default.Save();
            }
            catch (ConfigurationErrorsException ex)
            {
                if (ConfigurationErrorsHandler != null)
                {
                    ConfigurationErrorsHandler.HandleConfigurationErrorsException(ex);
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Could not save the start-up state");
            }
        }
    }
}
