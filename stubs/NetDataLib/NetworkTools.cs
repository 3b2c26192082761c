// Stand-in for NetDataLib.NetworkTools (outside library): reachability checks the start-up uses to
// pick a simulator's address.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace NetDataLib
{
    public static class NetworkTools
    {
        /// <summary>The address that answers a ping fastest within the timeout; null when none answers.</summary>
        public static IPAddress PingToFindBestIP(int timeoutMs, List<IPAddress> addresses)
        {
            IPAddress best = null;
            long bestTime = long.MaxValue;
            foreach (IPAddress address in addresses)
            {
                try
                {
                    using (Ping ping = new Ping())
                    {
                        PingReply reply = ping.Send(address, timeoutMs);
                        if (reply.Status == IPStatus.Success && reply.RoundtripTime < bestTime)
                        {
                            best = address;
                            bestTime = reply.RoundtripTime;
                        }
                    }
                }
                catch (Exception)
                {
                    // an address that cannot be pinged does not answer
                }
            }
            return best;
        }

        /// <summary>True when a TCP connection to the port is accepted within the timeout.</summary>
        public static bool IsPortOpen(IPAddress address, int port, int timeoutMs)
        {
            using (TcpClient client = new TcpClient(address.AddressFamily))
            {
                try
                {
                    IAsyncResult connect = client.BeginConnect(address, port, null, null);
                    if (!connect.AsyncWaitHandle.WaitOne(timeoutMs))
                        return false;
                    client.EndConnect(connect);
                    return client.Connected;
                }
                catch (SocketException)
                {
                    return false;
                }
            }
        }

        /// <summary>True for this computer's name, "localhost", a loopback address or one of this computer's addresses.</summary>
        public static bool IsLocalNameOrIP(string nameOrAddress)
        {
            if (string.IsNullOrEmpty(nameOrAddress))
                return false;
            if (string.Equals(nameOrAddress, Dns.GetHostName(), StringComparison.OrdinalIgnoreCase)
                || string.Equals(nameOrAddress, Environment.MachineName, StringComparison.OrdinalIgnoreCase)
                || string.Equals(nameOrAddress, "localhost", StringComparison.OrdinalIgnoreCase))
                return true;
            IPAddress address;
            if (!IPAddress.TryParse(nameOrAddress, out address))
                return false;
            return IPAddress.IsLoopback(address) || NetworkInterface.GetAllNetworkInterfaces()
                .SelectMany(n => n.GetIPProperties().UnicastAddresses)
                .Any(u => u.Address.Equals(address));
        }

        /// <summary>The IPv4 properties of a network interface; null when it has none.</summary>
        public static IPv4InterfaceProperties GetIPv4PropFromInterface(NetworkInterface networkInterface)
        {
            try
            {
                return networkInterface?.GetIPProperties().GetIPv4Properties();
            }
            catch (NetworkInformationException)
            {
                return null;
            }
        }

        /// <summary>The network a link box's own access point gives out: link-local addresses (no DHCP on it).</summary>
        public static readonly IPAddress LinkBoxIPv4Network = IPAddress.Parse("169.254.0.0");
        public static readonly IPAddress LinkBoxIPv4Mask = IPAddress.Parse("255.255.0.0");

        /// <summary>The address lies in the link box's network.</summary>
        public static bool IsLinkBoxCompatible(IPAddress address)
        {
            if (address.AddressFamily != AddressFamily.InterNetwork)
                return false;
            uint mask = ToUInt(LinkBoxIPv4Mask);
            return (ToUInt(address) & mask) == (ToUInt(LinkBoxIPv4Network) & mask);
        }

        /// <summary>A random host address in the network (neither the network nor the broadcast address).</summary>
        public static IPAddress SuggestAddress(IPAddress network, IPAddress mask)
        {
            uint hostBits = ~ToUInt(mask);
            uint host = (uint)new Random().Next(1, (int)Math.Min(hostBits, int.MaxValue));
            uint value = (ToUInt(network) & ToUInt(mask)) | (host & hostBits);
            return new IPAddress(BitConverter.GetBytes(value).Reverse().ToArray());
        }

        private static uint ToUInt(IPAddress address)
        {
            byte[] b = address.GetAddressBytes();
            return ((uint)b[0] << 24) | ((uint)b[1] << 16) | ((uint)b[2] << 8) | b[3];
        }
    }
}
