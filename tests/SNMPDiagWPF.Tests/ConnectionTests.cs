using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using DeviceAgent;
using Xunit;

namespace SNMPDiagWPF.Tests
{
    /// <summary>
    /// A GetRequest built by Connection.GetPacket, answered by the device stand-in and read back by
    /// Connection.Decode, as every reader's request goes (the UDP hop left out).
    /// </summary>
    public class ConnectionTests
    {
        private static List<object> RoundTrip(string values, params string[] oids)
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, values);
            var agent = new SnmpAgent(ValuesFile.Load(path, Encoding.ASCII));
            File.Delete(path);

            var conn = new Connection(IPAddress.Loopback);
            conn.OnGetData += (s, e) => { };
            byte[] packet = null;
            int length = 0;
            conn.GetPacket("get", oids, ref packet, ref length);
            byte[] reply = agent.Handle(packet.Take(length).ToArray(), new IPEndPoint(IPAddress.Loopback, 0));
            return conn.Decode(new List<SnmpPacketResponse> { new SnmpPacketResponse(reply) }).Select(x => x.Value).ToList();
        }

        /// <summary>
        /// OIDs of one and two-byte last arcs give every request length around 256, where the
        /// message, PDU and varbind-list lengths each have a zero low byte once.
        /// </summary>
        [Fact]
        public void RequestsOfEveryLengthAroundALengthByteBoundaryAreAnswered()
        {
            string values = string.Concat(Enumerable.Range(1, 16).Select(k =>
                $"1.3.6.1.4.1.45031.9.{k}.0 INTEGER {k}\n1.3.6.1.4.1.45031.9.{200 + k}.0 INTEGER {200 + k}\n"));

            for (int count = 12; count <= 16; count++)
                for (int longOnes = 0; longOnes <= count; longOnes++)
                {
                    int[] arcs = Enumerable.Range(1, count).Select(k => k <= longOnes ? 200 + k : k).ToArray();

                    var read = RoundTrip(values, arcs.Select(k => $"1.3.6.1.4.1.45031.9.{k}.0").ToArray());

                    Assert.Equal(arcs.Cast<object>(), read);
                }
        }

        /// <summary>
        /// A string of 200 bytes has long-form value and varbind lengths, and the arc 58368 takes
        /// three base-128 bytes with the high bit set in its middle group.
        /// </summary>
        [Fact]
        public void LongStringAndLargeArcAreReadWithTheValuesAfterThem()
        {
            string text = new string('x', 200);
            string values = $"1.3.6.1.4.1.45031.9.1.0 STRING {text}\n1.3.6.1.4.1.45031.58368.0 INTEGER 9\n1.3.6.1.4.1.45031.9.2.0 INTEGER 7\n";

            var read = RoundTrip(values, "1.3.6.1.4.1.45031.9.1.0", "1.3.6.1.4.1.45031.58368.0", "1.3.6.1.4.1.45031.9.2.0");

            Assert.Equal(new object[] { text, 9, 7 }, read);
        }
    }
}
