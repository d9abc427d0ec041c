using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace SNMPDiagWPF.Classes.BootClass
{
    public static class Network
    {
        /// <summary>
        /// The local IPv4 address on the device's subnet, which the boot socket binds to; the
        /// loopback address for a device on loopback, and any address when no interface matches.
        /// </summary>
        public static IPAddress FindLocalIP(IPAddress deviceIp)
        {
            if (IPAddress.IsLoopback(deviceIp))
                return IPAddress.Loopback;
            byte[] device = deviceIp.GetAddressBytes();
            var local = NetworkInterface.GetAllNetworkInterfaces()
                .SelectMany(x => x.GetIPProperties().UnicastAddresses)
                .Where(x => x.Address.AddressFamily == AddressFamily.InterNetwork && x.IPv4Mask != null)
                .FirstOrDefault(x =>
                {
                    byte[] address = x.Address.GetAddressBytes(), mask = x.IPv4Mask.GetAddressBytes();
                    return Enumerable.Range(0, 4).All(i => (address[i] & mask[i]) == (device[i] & mask[i]));
                });
            return local?.Address ?? IPAddress.Any;
        }
    }
}
