/*
 * Holds one eagerly created instance and maps each listed OtherDevice value to a translated
 * display string, looking up a resource key formed as "OtherDevice" plus the device name, e.g.
 * DeviceSuction uses "OtherDeviceSuction".
 */
namespace ObsaVex
{
    public class OtherDeviceManager
    {
        private static readonly OtherDeviceManager instance = new OtherDeviceManager();

        public static OtherDeviceManager get()
        {
            return instance;
        }

        #region Useful functions for getting information about other devices

        /// <summary>
        /// Static, so callers need no instance; each case passes false as the second translator
        /// argument and returns its result directly.
        /// </summary>
        static public string getDeviceText(OtherDevice device)
        {
            switch (device)
            {
                case OtherDevice.DeviceTubeHolder:
                    return SapsCommonResources.Translator.gettextTranslate("OtherDeviceTubeHolder", false);
                case OtherDevice.DeviceMagillForceps:
                    return SapsCommonResources.Translator.gettextTranslate("OtherDeviceMagillForceps", false);
				case OtherDevice.DeviceSuction:
					return SapsCommonResources.Translator.gettextTranslate("OtherDeviceSuction", false);
				case OtherDevice.DeviceRespirator:
					return SapsCommonResources.Translator.gettextTranslate("OtherDeviceRespirator", false);
				case OtherDevice.DeviceNasogastricTube:
					return SapsCommonResources.Translator.gettextTranslate("OtherDeviceNasogastricTube", false);
				case OtherDevice.DeviceOrogastricTube:
					return SapsCommonResources.Translator.gettextTranslate("OtherDeviceOrogastricTube", false);
				case OtherDevice.DeviceForeignBody:
					return SapsCommonResources.Translator.gettextTranslate("OtherDeviceForeignBody", false);
				case OtherDevice.DeviceIncentiveSpirometer:
					return SapsCommonResources.Translator.gettextTranslate("OtherDeviceIncentiveSpirometer", false);
            }
            // Any enum value not listed above, including integers cast to OtherDevice, falls
            // through to this fixed English text, which is not translated.
            return "Unknown device";
        }
        #endregion
    }
}
