using System.Collections.Generic;
using System.Text;

using NetRpcLib;
using NetClientLib;
using NetParamLibCS;
using NetDataLib;
using System.Resources;


namespace ObsaVex {
    /// <summary>
    /// A Zalrevel Translator, which handles the translations
    /// of strings that have been stored in different resources or resourcemanagers.
    /// </summary>
    public class ZalrevelTranslator : NetParamLibCS.Translator {

        /// <summary>
        /// Searched in the order added. The first manager holding the key decides the result.
        /// </summary>
        private List<ResourceManager> resources = new List<ResourceManager>();

        public ZalrevelTranslator() {
        }

        /// <summary>
        /// get a translation for key
        /// </summary>
        /// <param name="key">translation key</param>
        public string translate(string key) {
            // An empty translation ends the search with the key. It does not fall through to
            // managers added later.
            foreach (ResourceManager rm in resources) {
                string value = rm.GetString(key);
                if (value != null) {
                    if (value.Length == 0) {
                        return key;	//empty translation -> return key
                    }
                    return value;
                }
            }
            return key;	//No match -> return key
        }


          /// <summary>
        /// get a translation for key
        /// </summary>
        /// <param name="key">translation key</param>
        /// <param name="defaultValue">to return if no translation found</param>
        public string translate(string key, string defaultValue) {
            // Same search as translate(key), but an empty or missing translation gives
            // defaultValue instead of the key.
            foreach (ResourceManager rm in resources) {
                string value = rm.GetString(key);
                if (value != null) {
                    if (value.Length == 0) {
                        return defaultValue;	//empty translation -> return defaultValue
                    }
                    return value;
                }
            }
            return defaultValue;	//No match -> return defaultValue
        }

        /// <summary>
        /// Add a new resource manager which will be considered when performing
        /// a resource search by translate(string)
        /// </summary>
        /// <param name="rm">resource manager to add</param>
        public void addResourceManager(ResourceManager rm) {
            resources.Add(rm);
        }
    }
}
