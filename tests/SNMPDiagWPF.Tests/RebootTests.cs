using System;
using System.IO;
using System.Net;
using System.Threading;
using DeviceAgent;
using Xunit;

namespace SNMPDiagWPF.Tests
{
    public class RebootTests
    {
        // The ENMU-A's id in the boot protocol (UDPDeviceReset.EnmuA).
        private const uint EnmuABootId = 0xEA010001;

        // The reboot waits on a pool thread while its replies arrive on pool threads; with the
        // test runner holding the rest of a two-core pool, a reply would wait for a new thread
        // past the client's 500 ms start timeout.
        public RebootTests()
        {
            ThreadPool.SetMinThreads(8, 8);
        }

        /// <summary>
        /// Reboots through the program's ResetDeviceClass against the device stand-in on
        /// 127.0.0.1:4553 and returns what the stand-in printed.
        /// </summary>
        private static string Reboot(string password)
        {
            CommonInfo.FullNameDevice = "ENMU-A 100004 31.2.0.1";
            var output = new StringWriter();
            TextWriter console = Console.Out;
            Console.SetOut(output);
            try
            {
                using (new UdpListener(IPAddress.Loopback, 4553, true, new BootAgent(EnmuABootId, 100004, "secret").Handle))
                {
                    ResetDeviceClass.ENMUAReset(null, "127.0.0.1", password);
                }
            }
            finally
            {
                Console.SetOut(console);
            }
            return output.ToString();
        }

        [Fact]
        public void RightPasswordResetsTheDevice()
        {
            string output = Reboot("secret");

            Assert.Contains("boot: start accepted", output);
            Assert.Contains("boot: reset", output);
        }

        [Fact]
        public void WrongPasswordIsRefusedAndNothingIsReset()
        {
            string output = Reboot("guess");

            Assert.Contains("boot: start refused (wrong password)", output);
            Assert.DoesNotContain("boot: reset", output);
        }
    }
}
