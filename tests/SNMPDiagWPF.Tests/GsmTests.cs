/*
 * Checks that PLMN codes map to operator names and that CSQ readings map to one of five signal
 * pictures.
 */
using Xunit;

namespace SNMPDiagWPF.Tests
{
    public class GsmTests
    {
        [Fact]
        public void PlmnCodeGivesItsOperatorAndAnUnknownCodeSaysSo()
        {
            var list = new PLMNList();

            Assert.Equal("MTS (Russia)", list.GetPLMNByPLMN(25001).FullName);
            Assert.Equal("Beeline (Russia)", list.GetPLMNByPLMN(25099).FullName);
            Assert.Equal("99999 (unknown)", list.GetPLMNByPLMN(99999).FullName);
        }

        // GsmInfo.GsmLevelBar passes -113 + 2 * CSQ; the result indexes the five level pictures.
        [Theory]
        [InlineData(0, 0)]
        [InlineData(15, 3)]
        [InlineData(31, 4)]
        [InlineData(99, 0)]
        public void CsqGivesSignalLevelPicture(int csq, int level)
        {
            // For example, CSQ 15 gives -113 + 30 = -83, which maps to level 3; CSQ 99 gives 85,
            // which maps to 0.
            Assert.Equal(level, Parser.RSSItoASU(-113 + csq * 2));
        }
    }
}
