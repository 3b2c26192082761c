/*
 * Plain property bag describing one manikin: session master and server, computer name, version,
 * physical check, identifier, and each IP address paired with the network interface it belongs to.
 */
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Net;

namespace LordaLor
{
    public class ManikinInfo
    {
        // settable fields defined in xml
        public string SessionMaster { get; set; }
        public string SessionServer { get; set; }
        public string ComputerName { get; set; }
        public string Version { get; set; }
        public string PhysicalCheck { get; set; }
        public IEnumerable<Tuple<IPAddress, NetworkInterface>> AddressList { get; set; }
        public string Id { get; set; }
    } 
}
