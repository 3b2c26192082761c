/*
 * Gives access to the unit of each event value by reading it from the shared capabilities model.
 */
using System.Collections.Generic;
using Zalrevel.ManikinCapabilitiesHelper;

namespace ManikinCapabilitiesHelperCsNet
{
    /// <summary>
    /// The event library of the capabilities data.
    /// </summary>
    public class EventLibraryManager
    {
        private static EventLibraryManager instance;

        public static EventLibraryManager Get()
        {
            if (instance == null)
            {
                instance = new EventLibraryManager();
            }
            // Every later call returns the same instance, which holds no state of its own.
            return instance;
        }

        /// <summary>
        /// The first call into ManikinCapabilitiesModel.get loads the capabilities data.
        /// </summary>
        public Dictionary<string, string> GetEventValueUnits()
        {
            return ManikinCapabilitiesModel.get().EventCapabilities.EventValueUnits;
        }
    }
}
