// Stands in for LLEAPGattClient's BLEDevice (Bluetooth LE GATT client of a simulator, outside
// library; a device). There is no Bluetooth here: a device reports no Wi-Fi or LAN address.
using System.Net;
using System.Threading.Tasks;

namespace LLEAPGattClient
{
    public class BLEDevice
    {
        public class AddressInfo
        {
            public IPAddress wifiAddress;
            public IPAddress lanAddress;
        }

        /// <summary>Reads the simulator's network addresses over Bluetooth LE; none here.</summary>
        public Task<AddressInfo> GetAddressInfo()
        {
            return Task.FromResult(new AddressInfo());
        }
    }
}
