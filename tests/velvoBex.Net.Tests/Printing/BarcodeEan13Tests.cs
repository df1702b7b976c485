/*
 * Checks EAN-13 validation on length, digits and check digit: weighting the first twelve digits 1,
 * 3, 1, 3… sums to 89, so the check digit is 1.
 */
using Brarovo.Framework.Common.Barcodes;
using Xunit;

namespace velvoBex.Net.Tests.Printing
{
    public class BarcodeEan13Tests
    {
        [Theory]
        [InlineData("4006381333931", true)]
        [InlineData("4006381333932", false)]
        [InlineData("400638133393", false)]
        [InlineData("40063813339a1", false)]
        public void IsValidChecksTheLengthTheDigitsAndTheCheckDigit(string code, bool valid)
        {
            Assert.Equal(valid, BarcodeEan13.IsValid(code));
        }
    }
}
