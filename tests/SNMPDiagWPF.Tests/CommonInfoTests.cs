using SNMPDiagWPF;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SNMPDiagWPF.Tests
{
    public class CommonInfoTests
    {
        [Fact]
        public void IdentifiesDeviceFromIdentityString()
        {
            CommonInfo.FullNameDevice = "ENCS-3M(v2) 123456 3.30.7.15";

            Assert.Equal("ENCS-3M", CommonInfo.Name);
            Assert.Equal("123456", CommonInfo.SerialNumber);
            Assert.Equal(3, CommonInfo.DevId);
            Assert.Equal(30, CommonInfo.Firmware);
            Assert.Equal(7, CommonInfo.Firmsubver);
            Assert.Equal(15, CommonInfo.SettingVersion);
        }
    }
}
