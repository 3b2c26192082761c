/*
 * Keeps a list of plugin descriptions as JSON in one encrypted file in the machine-wide common
 * application data folder. Every public method reads the whole file again through
 * ReadPluginInfoListFromFile and works on that in-memory list; no list is kept between calls.
 * Methods that change data write the whole list back with WritePluginInfoListToFile. A missing
 * file or a JSON parse failure reads as an empty list, while a decrypt failure reads as null.
 * Queries treat null as empty, and WritePluginsInfo stops without writing.
 */
using ElteNo.PluginSecurity.Exceptions;
using ElteNo.PluginSecurity.Models;
using ElteNoPublic.Tools;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ElteNo.PluginSecurity.Services
{
    /// <inheritdoc/>
    public class PluginRepository : ElteNo.PluginSecurity.Services.IPluginRepository
    {
        /// <summary>
        /// Full path to file containing defined Zalrevel plugins info
        /// </summary>
        private readonly string _pluginsInfoFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                "Zalrevel Medical", "LLEAP", "Plugins", "PluginsInfo.json");

        /// <summary>
        ///  Action method to notify about info, error messages, etc.
        /// </summary>
        private Action<Exception, string> _logInfo = (exception, message) =>
        {
            Log.Info(exception, message);
        };

        /// <summary>
        /// Nothing is read here; the file is first opened when a method is called.
        /// </summary>
        public PluginRepository()
        {
            
        }

        #region Interface impl methods

        /// <inheritdoc/>
        public List<PluginDetailedInfo> GetAllPluginsInfo()
        {
            // A missing file and an undecryptable file both come out as an empty list here, so
            // callers cannot tell them apart.
            List<PluginDetailedInfo> filePluginList = ReadPluginInfoListFromFile();

            return (filePluginList ?? new List<PluginDetailedInfo>()); // return empty list instead null
        }

        /// <inheritdoc/>
        public List<PluginDetailedInfo> GetPluginsInfoWithSelectedActions(params PluginActionTypeEnum[] actions)
        {
            // A null or empty actions array returns an empty list without reading the file.
            // Passing None matches entries whose action was never set, because None is the
            // property default.
            if(actions != null && actions.Length > 0)
            {
                List<PluginDetailedInfo> filePluginList = ReadPluginInfoListFromFile();

                var resultIEnuerable =
                    (filePluginList ?? new List<PluginDetailedInfo>()) // return empty list instead null
                    .Where(i => actions.Contains(i.SelectedPluginActionType));

                if(resultIEnuerable != null)
                {
                    return (resultIEnuerable.ToList());
                }
            }
            return new List<PluginDetailedInfo>(); // no results, return empty list
        }

        /// <inheritdoc/>
        public bool IsAnyPluginsWithSelectedActions(params PluginActionTypeEnum[] actions)
        {
            // Uses the same match as GetPluginsInfoWithSelectedActions but stops at the first hit.
            if (actions != null && actions.Length > 0)
            {
                List<PluginDetailedInfo> filePluginList = ReadPluginInfoListFromFile();

                return (filePluginList ?? new List<PluginDetailedInfo>()) // return empty list instead null
                    .Any(i => actions.Contains(i.SelectedPluginActionType));
            }
            return false;
        }

        /// <inheritdoc/>
        public void UpdatePluginsAction(List<(string PluginId, PluginActionTypeEnum PluginAction)> updatedPluginsAction)
        {
            if (updatedPluginsAction == null || updatedPluginsAction.Count == 0)
                return;

            // On a decrypt failure the null becomes the empty list below. No Id can match it,
            // isDataChanged stays false, and the unreadable file is not overwritten.
            List<PluginDetailedInfo> filePluginList = ReadPluginInfoListFromFile();

            filePluginList = (filePluginList ?? new List<PluginDetailedInfo>()); // return empty list instead null

            bool isDataChanged = false;

            foreach (var pluginActionTuple in updatedPluginsAction)
            {
                // Tuples with a null or empty Id are skipped. Ids not in the file are ignored, not
                // added.
                if (string.IsNullOrEmpty(pluginActionTuple.PluginId)) continue;

                var foundPluginFileData = filePluginList.FirstOrDefault(i => i.Id == pluginActionTuple.PluginId);

                if (foundPluginFileData != null)  // plugin was found
                {
                    if (foundPluginFileData.SelectedPluginActionType != pluginActionTuple.PluginAction)  // plugin found and plugin action was changed
                    {
                        // remove plugin from the list
                        if (pluginActionTuple.PluginAction == PluginActionTypeEnum.Remove)
                        {
                            // RemoveAll drops every entry with this Id. The else branch changes
                            // only the first one that FirstOrDefault found.
                            filePluginList.RemoveAll(i => i.Id == pluginActionTuple.PluginId);
                        }
                        else
                        {
                            foundPluginFileData.SelectedPluginActionType = pluginActionTuple.PluginAction;
                        }

                        isDataChanged = true;
                    }
                }
            }

            // If every tuple already matches its stored action, nothing is written.
            if (isDataChanged)
            {
                WritePluginInfoListToFile(filePluginList);
            }
        }

        /// <inheritdoc/>
        public void WritePluginsInfo(List<PluginDetailedInfo> plugins)
        {
            if (plugins == null || plugins.Count == 0)
                return;

            List<PluginDetailedInfo> oldInfoPluginList = ReadPluginInfoListFromFile();

            if (oldInfoPluginList == null) // stored data unreadable, keep the existing file
                return;

            foreach(var plugin in plugins)
            {
                // Any Id the caller set is replaced with a new GUID, and the caller's objects are
                // changed in place. Entries are appended without a duplicate check, so adding the
                // same plugin twice stores two records with different Ids.
                plugin.Id = Guid.NewGuid().ToString();
                oldInfoPluginList.Add(plugin);
            }

            WritePluginInfoListToFile(oldInfoPluginList);
        }

        /// <summary>
        /// Serialze data and write to encrypted file
        /// </summary>
        /// <param name="pluginList"></param>
        private void WritePluginInfoListToFile(List<PluginDetailedInfo> pluginList)
        {
            // Only JsonException and PluginProtectedStorageException are caught, logged and
            // swallowed, so the caller gets no return value or exception from those failures.
            // Other exception types propagate.
            try
            {
                // Serialze plugin info
                string serializedDataAsString = JsonConvert.SerializeObject(pluginList);

                // Encrypt and write to file
                CommonPluginServicesProvider.PluginProtectedStorageService.EncryptDataToFile(serializedDataAsString, _pluginsInfoFilePath);
            }
            catch (JsonException ex)
            {
                _logInfo(ex, "PluginRepository: Failed to Write plugin info to file. Failed to serialize data from.");
            }
            catch (PluginProtectedStorageException ex)
            {
                _logInfo(ex, "PluginRepository: Failed to Write plugin info to file. Failed to Encrypt data.");
            }
        }

        /// <summary>
        /// Decrypt data from file and deserialize
        /// </summary>
        private List<PluginDetailedInfo> ReadPluginInfoListFromFile()
        {
            // Starts empty, so a missing file gives an empty registry. After a logged parse
            // failure the result is also this empty list; a logged decrypt failure gives null.
            List<PluginDetailedInfo> pluginList = new List<PluginDetailedInfo>();

            try
            {
                // Decrypt data from file
                string encryptedFileData = CommonPluginServicesProvider.PluginProtectedStorageService.DecryptFileData(_pluginsInfoFilePath);

                if (encryptedFileData == null) // failed to read encrypted data from file
                    return pluginList;

                // Deserialize decrypted data
                pluginList = JsonConvert.DeserializeObject<List<PluginDetailedInfo>>(encryptedFileData);
            }
            catch(PluginProtectedStorageException ex)
            {
                _logInfo(ex, "PluginRepository: Failed to Read plugin info. Failed to Decrypt data.");
                // Null here, unlike the empty list used for the other outcomes, is what lets
                // WritePluginsInfo avoid overwriting the file.
                return null;
            }
            catch (JsonException ex)
            {
                _logInfo(ex, "PluginRepository: Failed to Read plugin info. Failed to deserialize decrypted data from file.");
            }

            return pluginList; 
        }

        /// <inheritdoc/>
        public bool IsAnyPlugins()
        {
            var allPlugins = ReadPluginInfoListFromFile();

            // Comparing with true makes a null list from a decrypt failure give false instead of
            // throwing.
            return allPlugins?.Any() == true;
        }

        /// <inheritdoc/>
        public void UpdatePluginsInstalledState(List<(string PluginId, bool IsInstalled)> plugins)
        {
            if (plugins == null || plugins.Count == 0)
                return;

            // Same read, match and write-if-changed steps as UpdatePluginsAction, except that only
            // IsInstalled changes and no entry is ever removed.
            List<PluginDetailedInfo> filePluginList = ReadPluginInfoListFromFile();

            filePluginList = (filePluginList ?? new List<PluginDetailedInfo>()); // return empty list instead null

            bool isDataChanged = false;

            foreach (var pluginTuple in plugins)
            {
                if (string.IsNullOrEmpty(pluginTuple.PluginId))
                    continue;

                var foundPluginFileData = filePluginList.FirstOrDefault(i => i.Id == pluginTuple.PluginId);

                if (foundPluginFileData != null)  // plugin was found
                {
                    if (foundPluginFileData.IsInstalled != pluginTuple.IsInstalled)  // plugin found and installed state was changed
                    {
                        foundPluginFileData.IsInstalled = pluginTuple.IsInstalled;

                        isDataChanged = true;
                    }
                }
            }

            if (isDataChanged)
            {
                WritePluginInfoListToFile(filePluginList);
            }
        }

        #endregion
    }
}
