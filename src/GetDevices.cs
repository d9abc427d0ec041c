using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace SNMPDiagWPF
{
    /// <summary>
    /// A device that answered the search: its address and identity name.
    /// </summary>
    public class IpAddressItem
    {
        public IPAddress Address { get; }
        public string Name { get; }

        public IpAddressItem(IPAddress address, string name)
        {
            Address = address;
            Name = name;
        }

        /// <summary>
        /// "ip name": the host box keeps the text before the first space.
        /// </summary>
        public override string ToString() => $"{Address} {Name}";
    }

    /// <summary>
    /// Finds devices by one SNMP GetRequest for the identity string, sent to a broadcast address.
    /// </summary>
    public static class GetDevices
    {
        /// <summary>
        /// Device ids of each entry of ViewModel.DevTypeList; index 0, all types, has none.
        /// </summary>
        private static readonly DeviceID[][] kinds =
        {
            null,
            new[] { DeviceID.encsBkv },
            new[] { DeviceID.encs3m },
            new[] { DeviceID.encs3mEX },
            new[] { DeviceID.encm3 },
            new[] { DeviceID.enmuAv31, DeviceID.enmuAv32, DeviceID.enmuAv33 },
            new[] { DeviceID.enmuD },
            new[] { DeviceID.enipPMU },
            new[] { DeviceID.ecit },
        };

        public static int RespTimeOut { get; set; } = 2000;
        public static string Community { get; set; } = "public";
        public static IPAddress Address { get; set; } = IPAddress.Broadcast;
        public static int Port { get; set; } = 161;
        public static List<IpAddressItem> IPAddr { get; private set; } = new List<IpAddressItem>();

        public static void Suggest(int devTypeIndex)
        {
            var found = new List<IpAddressItem>();
            var conn = new Connection(Address, Community, Port);
            conn.OnGetData += (s, e) => { };
            byte[] packet = null;
            int length = 0;
            conn.GetPacket("get", new[] { OidCommon.oidCommonName.FullOidString }, ref packet, ref length);

            using (var socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp) { EnableBroadcast = true })
            {
                socket.Bind(new IPEndPoint(IPAddress.Any, 0));
                socket.SendTo(packet, length, SocketFlags.None, conn.iep);
                DateTime end = DateTime.Now.AddMilliseconds(RespTimeOut);
                var buffer = new byte[1500];
                while (DateTime.Now < end)
                {
                    // Poll takes microseconds; it returns false when the wait ends without an answer.
                    if (!socket.Poll((int)Math.Max(1, (end - DateTime.Now).TotalMilliseconds) * 1000, SelectMode.SelectRead))
                        break;
                    EndPoint remote = new IPEndPoint(IPAddress.Any, 0);
                    int received = socket.ReceiveFrom(buffer, ref remote);
                    var reply = conn.Decode(new List<SnmpPacketResponse> { new SnmpPacketResponse(buffer.Take(received).ToArray()) });
                    string identity = reply.Count > 0 ? reply[0].Value as string : null;
                    if (identity == null)
                        continue;
                    // The kind is the first part of the dotted version, the last word of the
                    // identity, as CommonInfo reads it.
                    string[] words = identity.Split();
                    int.TryParse(words[words.Length - 1].Split('.')[0], out int devId);
                    if (devTypeIndex == 0 || kinds[devTypeIndex].Contains((DeviceID)devId))
                        found.Add(new IpAddressItem(((IPEndPoint)remote).Address, identity));
                }
            }

            IPAddr = found;
        }
    }
}
