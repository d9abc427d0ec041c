using Xunit;

namespace SNMPDiagWPF.Tests
{
    public class GnssTests
    {
        [Fact]
        public void TemperatureValueIsTheNumberBeforeItsUnit()
        {
            // The receiver reports the temperature as a number and a unit, as the display reads it.
            GnssInfo.GpsStatusTemperatureValue = "36.456 C";
            Assert.Equal(36.456, GnssInfo.GpsStatusTemperatureValueDouble);
        }
    }
}
