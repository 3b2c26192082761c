/*
 * Numbers device kinds with explicit values from 0 to 7, and sets DeviceNoDevice apart at -1.
 */
namespace ObsaVex
{
    public enum OtherDevice
    {
        DeviceNoDevice              = -1,
        DeviceTubeHolder            = 0,
        DeviceMagillForceps         = 1,
        DeviceSuction               = 2,
        DeviceRespirator            = 3,
        DeviceNasogastricTube       = 4,
        DeviceOrogastricTube        = 5,
        DeviceForeignBody           = 6,
        DeviceIncentiveSpirometer   = 7
    }
}
