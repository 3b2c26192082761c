using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Xml.XPath;

namespace LordaLor
{
    /// <summary>
    /// Holds a response's settings: one default plus optional overrides per manikin, looked up by
    /// GetSetting.
    /// </summary>
    internal class ResponseSettings : IResponseSettings
    {
        IResponseSetting DefaultSetting { get; set; }
        Dictionary<ManikinNameEnum, IResponseSetting> ManikinSpecificSettings { get; set; }

        /// <summary>
        /// Falls back to the default when no manikin is given or the manikin has no override. The
        /// result can be null for read-only responses or responses with only a dependent settings
        /// group.
        /// </summary>
        public IResponseSetting GetSetting(ManikinNameEnum? manikin)
        {
            IResponseSetting settings;
            if (manikin.HasValue)
            {
                if (ManikinSpecificSettings.TryGetValue(manikin.Value, out settings))
                {
                    return settings;
                }
            }
            return DefaultSetting;
        }

        public XElement Element { get; private set; }
        
        public ResponseSettings(XElement element)
        {
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }

            Element = element;

            // SETTINGS
            DefaultSetting = null;
            XElement xDefaultSettings = element.XPathSelectElement("./Settings");
            if (xDefaultSettings != null)
            {
                DefaultSetting = new ResponseSetting(xDefaultSettings);
            }
            else
            {
                // do not allow responses to have a null default settings and all manikins settings, UNLESS YOU HAVE A DependentSettingsGroup
                // which means you will always have a null default, and only defined settings for certain manikins.
                XAttribute readOnlyAttr = element.Attribute("ReadOnly");
                XElement xDependentSettingsGroup = element.XPathSelectElement("./DependentSettingsGroup");
                // The ReadOnly check ignores case, so "True" and "TRUE" also count as read-only.
                if (xDependentSettingsGroup == null && (readOnlyAttr == null || readOnlyAttr.Value.ToLower() != "true"))
                {
                    throw new ApplicationException("Response element must have settings unless readonly or only containing a dependent settings group");
                }
            }

            // MANIKIN SPECIFICS
            ManikinSpecificSettings = new Dictionary<ManikinNameEnum, IResponseSetting>();
            IEnumerable<XElement> xManikinSpecificSettingsList = element.XPathSelectElements("./ManikinSpecificSettings");
            // Overrides are only valid on top of a default. Without one, a lookup for a manikin
            // that has no override would return null.
            if (xManikinSpecificSettingsList.Any())
            {
                // we need to have a default//null setting if we have manikin specific settings
                if (DefaultSetting == null)
                {
                    throw new ManikinException("Manikin specific settings cannot be set if there are no default settings");
                }

                foreach (XElement xManikinSpecificSettings in xManikinSpecificSettingsList)
                {
                    string manikinString = xManikinSpecificSettings.Attribute("Manikin").Value;
                    // A single setting instance is shared by every manikin in a group.
                    ResponseSetting manikinSpecificSetting = new ResponseSetting(xManikinSpecificSettings.XPathSelectElement("Settings"));
                    List<ManikinNameEnum> manikinNames;
                    // A group name such as "All" only fills manikins that are still empty. Because
                    // of this, a specific entry wins whether it comes before or after the group.
                    if (ManikinCapabilities.ManikinGroups.TryGetValue(manikinString, out manikinNames))
                    {
                        foreach (ManikinNameEnum manikinName in manikinNames)
                        {
                            // do not throw an error if the settings already exist. this way you can override "All" with a specific 
                            // manikin setting.
                            if (!ManikinSpecificSettings.ContainsKey(manikinName))
                            {
                                ManikinSpecificSettings.Add(manikinName, manikinSpecificSetting);
                            }
                        }
                    }
                    else
                    {
                        // A single manikin name replaces any earlier entry. An unknown name throws
                        // an ArgumentException from Enum.Parse.
                        ManikinNameEnum manikinName = (ManikinNameEnum)Enum.Parse(typeof(ManikinNameEnum), manikinString);
                        // remove a possible earlier setting (we are ''overrriding'')
                        if (ManikinSpecificSettings.ContainsKey(manikinName))
                        {
                            ManikinSpecificSettings.Remove(manikinName);
                        }
                        ManikinSpecificSettings.Add(manikinName, manikinSpecificSetting);
                    }
                }
            }


        }


    }
}
