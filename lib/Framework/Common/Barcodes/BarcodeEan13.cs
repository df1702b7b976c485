using System.Linq;

namespace Brarovo.Framework.Common.Barcodes
{
    public class BarcodeEan13
    {
        public BarcodeEan13(string code)
        {
            Code = code;
        }

        public string Code { get; }

        /// <summary>
        /// Thirteen digits whose last one is the check digit of the first twelve.
        /// </summary>
        public static bool IsValid(string code)
        {
            return code != null && code.Length == 13 && code.All(char.IsDigit) && code[12] - '0' == GetCheckDigit(code.Substring(0, 12));
        }

        /// <summary>
        /// Digits in odd places (from the left) weigh 1, in even places 3; the check digit tops the
        /// sum up to a multiple of ten.
        /// </summary>
        public static int GetCheckDigit(string twelveDigits)
        {
            var sum = twelveDigits.Select((digit, index) => (digit - '0') * (index % 2 == 0 ? 1 : 3)).Sum();
            return (10 - sum % 10) % 10;
        }

        public override string ToString()
        {
            return Code;
        }
    }
}
