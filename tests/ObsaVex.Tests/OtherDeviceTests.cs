using System;
using Xunit;

namespace ObsaVex.Tests
{
    public class OtherDeviceTests
    {
        /// <summary>The text an RFID popup shows for a device: each device has its own.</summary>
        [Fact]
        public void EveryOtherDeviceHasItsOwnText()
        {
            foreach (OtherDevice device in Enum.GetValues(typeof(OtherDevice)))
            {
                if (device != OtherDevice.DeviceNoDevice)
                    Assert.NotEqual("Unknown device", OtherDeviceManager.getDeviceText(device));
            }
        }
    }
}
