using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace ElteNoWPF.Properties
{
    /// <summary>
    /// Strongly typed access to the localized strings of the WPF views
    /// </summary>
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [DebuggerNonUserCode]
    public class Resources
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("ElteNoWPF.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        public static string Signing_In_SC
        {
            get { return ResourceManager.GetString("Signing_In_SC", resourceCulture); }
        }

        public static string Signing_In_User_SC
        {
            get { return ResourceManager.GetString("Signing_In_User_SC", resourceCulture); }
        }

        public static string SimStore2020_NeverSynched
        {
            get { return ResourceManager.GetString("SimStore2020_NeverSynched", resourceCulture); }
        }

        public static string SimStore2020_UserNotLoggedIn
        {
            get { return ResourceManager.GetString("SimStore2020_UserNotLoggedIn", resourceCulture); }
        }

        public static string DirectoryEntryLockEnum_NoSubscription
        {
            get { return ResourceManager.GetString("DirectoryEntryLockEnum_NoSubscription", resourceCulture); }
        }

        public static string DirectoryEntryLockEnum_ScenarioNotDownloaded
        {
            get { return ResourceManager.GetString("DirectoryEntryLockEnum_ScenarioNotDownloaded", resourceCulture); }
        }

        public static string DirectoryEntryLockEnum_NoScenarioFileFound
        {
            get { return ResourceManager.GetString("DirectoryEntryLockEnum_NoScenarioFileFound", resourceCulture); }
        }

        public static string DirectoryEntryLockEnum_OnlyFor3G
        {
            get { return ResourceManager.GetString("DirectoryEntryLockEnum_OnlyFor3G", resourceCulture); }
        }

        public static string DirectoryEntryLockEnum_ScenarioLocked
        {
            get { return ResourceManager.GetString("DirectoryEntryLockEnum_ScenarioLocked", resourceCulture); }
        }
    }
}
