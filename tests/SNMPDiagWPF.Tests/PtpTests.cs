using System.Linq;
using Xunit;

namespace SNMPDiagWPF.Tests
{
    public class PtpTests
    {
        // An Announce message: 34-byte header, origin timestamp, UTC offset, priority1, then the
        // grandmaster clock quality: clockClass 6 at byte 48, clockAccuracy 0x21 at byte 49.
        private static string Announce()
        {
            var message = new byte[64];
            message[0] = 0x0B;
            message[48] = 6;
            message[49] = 0x21;
            return string.Join(":", message.Select(x => x.ToString("X2")));
        }

        [Fact]
        public void GrandmasterClockQualityComesFromAnnounce()
        {
            EnmuADevice.ptpAnnounce = Announce();

            Assert.Equal("6", EnmuADevice.GetGrandmasterClockClass());
            Assert.Equal("0x21", EnmuADevice.GrandmasterClockAccuracy);
        }

        [Fact]
        public void AnnounceTooShortForTheQualityGivesDash()
        {
            EnmuADevice.ptpAnnounce = "0B:02:00:40";

            Assert.Equal("-", EnmuADevice.GetGrandmasterClockClass());
            Assert.Equal("-", EnmuADevice.GrandmasterClockAccuracy);
        }

        [Fact]
        public void TableSizesAreUsedPlusEmptyEntries()
        {
            EnmuADevice.ptpNumClockMaster = 2;
            EnmuADevice.ptpNnumEmptyClockMaster = 3;
            EnmuADevice.ptpNumClockNotQual = 1;
            EnmuADevice.ptpNumEmptyClockNotQual = 4;

            Assert.Equal(5, EnmuADevice.GetPtpNnumEmptyClockMasterSum());
            Assert.Equal(5, EnmuADevice.GetPtpNumEmptyClockNotQualSum());
        }

        [Fact]
        public void ParseReqDumpsTheServedBytesAsHex()
        {
            // The device serves the message as an OCTET STRING; Connection hands it on as text.
            Assert.Equal("0B:12:00:40", Parser.ParseReq("\u000B\u0012\u0000@"));
            Assert.Equal(string.Empty, Parser.ParseReq(null));
        }
    }
}
