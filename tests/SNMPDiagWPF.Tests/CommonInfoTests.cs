/*
 * Checks that setting the static CommonInfo.FullNameDevice identity string fills the parsed name,
 * serial number and version fields read right after it. The assembly attribute below turns off
 * parallel tests for the whole assembly, since these classes share static state such as CommonInfo
 * and GetDevices. When given only "31.2", the version parts go to DevId and Firmware, and
 * Firmsubver throws.
 */
using System;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SNMPDiagWPF.Tests
{
    public class CommonInfoTests
    {
        [Theory]
        [InlineData("encs3m", "ENCS-3M", "100001", 3, 30, 20, 30)]
        [InlineData("encm", "ENCM-3", "100002", 6, 5, 23, 20)]
        [InlineData("encsbkv", "encs-bkv", "100003", 28, 1, 13, 3)]
        [InlineData("enmua", "ENMU-A", "100004", 31, 2, 0, 1)]
        [InlineData("enippmu", "enip-pmu", "100005", 21, 2, 1, 3)]
        [InlineData("ecit", "ecit A", "100006", 34, 1, 0, 1)]
        public void IdentifiesEachSampleDevice(string kind, string name, string serial, int devId, int firmware, int subversion, int settingVersion)
        {
            CommonInfo.FullNameDevice = Samples.Identity(kind);

            Assert.Equal(name, CommonInfo.Name);
            Assert.Equal(serial, CommonInfo.SerialNumber);
            Assert.Equal(devId, CommonInfo.DevId);
            Assert.Equal(firmware, CommonInfo.Firmware);
            Assert.Equal(subversion, CommonInfo.Firmsubver);
            Assert.Equal(settingVersion, CommonInfo.SettingVersion);
        }

        [Fact]
        public void IdentityWithTooFewVersionPartsHasNoSubversion()
        {
            // No third dotted part is present, so reading Firmsubver indexes past the split
            // version and throws IndexOutOfRangeException.
            CommonInfo.FullNameDevice = "ENMU-A 100004 31.2";

            Assert.Equal(31, CommonInfo.DevId);
            Assert.Equal(2, CommonInfo.Firmware);
            Assert.Throws<IndexOutOfRangeException>(() => CommonInfo.Firmsubver);
        }
    }
}
