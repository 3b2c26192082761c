/*
 * Passes configuration errors found at startup on to
 * StartupLib.HandleConfigurationErrorsException, with no handling of its own.
 */
using System.Configuration;
using ElteNoPublic.Startup;
using LLEAPClientServerUtil;

namespace Zalrevel.Startup
{
    public class StartupConfigurationErrorsHandler : StartupState.IConfigurationErrorsHandler
    {
        public void HandleConfigurationErrorsException(ConfigurationErrorsException ex)
        {
            StartupLib.HandleConfigurationErrorsException(ex);
        }
    }
}
