using System;
using System.Globalization;

namespace Brarovo.Framework.Common.Barcodes
{
    /// <summary>
    /// In-store EAN-13 barcodes: a prefix, the product's five-digit article number and a five-digit
    /// quantity (grams for weight, pieces for piece goods), then the check digit.
    /// </summary>
    public static class BarcodeExtensions
    {
        /// <summary>
        /// Digits of the article number in an in-store barcode.
        /// </summary>
        public const int ProductNumLength = 5;

        private const string WeightPrefix = "21";
        private const string PiecePrefix = "22";

        public static BarcodeEan13 CreateWeightProductBarcode(this string productNum, decimal amount)
        {
            var grams = (int)Math.Round(amount * 1000, MidpointRounding.AwayFromZero);
            return Create(WeightPrefix, productNum, grams);
        }

        public static BarcodeEan13 CreatePieceProductBarcode(this string productNum, int count)
        {
            return Create(PiecePrefix, productNum, count);
        }

        /// <summary>
        /// The five-digit article number an in-store barcode carries; null for any other code.
        /// </summary>
        public static string GetInStoreProductNum(string code)
        {
            var inStore = BarcodeEan13.IsValid(code) && (code.StartsWith(WeightPrefix) || code.StartsWith(PiecePrefix));
            return inStore ? code.Substring(WeightPrefix.Length, ProductNumLength) : null;
        }

        private static BarcodeEan13 Create(string prefix, string productNum, int quantity)
        {
            var digits = prefix + productNum.PadLeft(ProductNumLength, '0') + quantity.ToString("00000", CultureInfo.InvariantCulture);
            return new BarcodeEan13(digits + BarcodeEan13.GetCheckDigit(digits));
        }
    }
}
