/*
 * Maps each OtherDevice value to its display text from the project resources. It also exposes one
 * shared instance through get(), but getDeviceText is static and does not need that instance.
 */
namespace ElteNo
{
    public class OtherDeviceManager
    {
        private static readonly OtherDeviceManager instance = new OtherDeviceManager();

        public static OtherDeviceManager get() {
            return instance;
        }

        public static string getDeviceText(OtherDevice device) {
            switch (device) {
                case OtherDevice.DeviceTubeHolder:
                    return Properties.Resources.OtherDeviceTubeHolder;
                case OtherDevice.DeviceMagillForceps:
                    return Properties.Resources.OtherDeviceMagillForceps;
                case OtherDevice.DeviceSuction:
                    return Properties.Resources.OtherDeviceSuction;
                case OtherDevice.DeviceNasogastricTube:
                    return Properties.Resources.OtherDeviceNasogastricTube;
                case OtherDevice.DeviceOrogastricTube:
                    return Properties.Resources.OtherDeviceOrogastricTube;
                case OtherDevice.DeviceForeignBody:
                    return Properties.Resources.OtherDeviceForeignBody;
                case OtherDevice.DeviceIncentiveSpirometer:
                    return Properties.Resources.OtherDeviceIncentiveSpirometer;
                // Any value without a case here gets this fixed literal, which does not come from
                // the resources and so is not localized.
                default:
                    return "Unknown device";
            }
        }


    }
}
