using System;
using System.Linq;
using System.Net;
using System.Text;
using DeviceAgent;
using Xunit;

namespace SNMPDiagWPF.Tests
{
    /// <summary>
    /// Device search on loopback: the stand-ins answer the broadcast from their own addresses.
    /// </summary>
    public class DiscoveryTests : IDisposable
    {
        private const int Port = 16161;

        public DiscoveryTests()
        {
            GetDevices.Address = IPAddress.Parse("127.255.255.255");
            GetDevices.Port = Port;
            // The empty-search test below measures this 500 ms wait.
            GetDevices.RespTimeOut = 500;
        }

        /// <summary>
        /// Restores broadcast, port 161 and community "public", so the "private" set in the first
        /// test does not carry over.
        /// </summary>
        public void Dispose()
        {
            GetDevices.Address = IPAddress.Broadcast;
            GetDevices.Port = 161;
            GetDevices.Community = "public";
        }

        /// <summary>
        /// Serves one sample device's values file with the given community; the caller's using
        /// block closes the listener.
        /// </summary>
        private static UdpListener StandIn(string address, string kind, string community = "public")
        {
            var values = ValuesFile.Load(Samples.PathOf(kind), Encoding.UTF8);
            return new UdpListener(IPAddress.Parse(address), Port, true, new SnmpAgent(values, community).Handle);
        }

        /// <summary>
        /// The ENCM at 127.0.0.3 answers only the community "private": it is found only once the
        /// search asks with that community.
        /// </summary>
        [Fact]
        public void FindsAllDevicesOrOnlyTheChosenKind()
        {
            using (StandIn("127.0.0.1", "encs3m"))
            using (StandIn("127.0.0.2", "enmua"))
            using (StandIn("127.0.0.3", "encm", "private"))
            {
                GetDevices.Suggest(0);
                // Replies can arrive in any order, so the addresses are sorted before comparing.
                var all = GetDevices.IPAddr.Select(x => x.ToString()).OrderBy(x => x).ToArray();

                // DevTypeList index 5 is ENMU-A.
                GetDevices.Suggest(5);
                var enmuA = GetDevices.IPAddr.Select(x => x.ToString()).ToArray();

                GetDevices.Community = "private";
                GetDevices.Suggest(0);
                var privateOnes = GetDevices.IPAddr.Select(x => x.ToString()).ToArray();

                // Each entry is the answering address, a space, then the identity string that
                // device serves.
                Assert.Equal(new[] { "127.0.0.1 " + Samples.Identity("encs3m"), "127.0.0.2 " + Samples.Identity("enmua") }, all);
                Assert.Equal(new[] { "127.0.0.2 " + Samples.Identity("enmua") }, enmuA);
                Assert.Equal(new[] { "127.0.0.3 " + Samples.Identity("encm") }, privateOnes);
            }
        }

        [Fact]
        public void WithNothingAnsweringTheListIsEmptyAfterTheWait()
        {
            DateTime start = DateTime.Now;
            GetDevices.Suggest(0);

            Assert.Empty(GetDevices.IPAddr);
            // 450 ms against the 500 ms response timeout shows that Suggest waited out roughly the
            // whole timeout before returning the empty list.
            Assert.True((DateTime.Now - start).TotalMilliseconds >= 450);
        }
    }
}
