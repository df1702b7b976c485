namespace Brarovo.Framework.Common.Barcodes
{
    /// <summary>
    /// A barcode printed on a product's package, and the package it stands for.
    /// </summary>
    public class BarcodeContainer
    {
        public BarcodeContainer(string barcode, ProductContainer container)
        {
            Barcode = barcode;
            Container = container;
        }

        public string Barcode { get; }

        public ProductContainer Container { get; }
    }

    public class ProductContainer
    {
        public ProductContainer(string name, decimal amount)
        {
            Name = name;
            Amount = amount;
        }

        public string Name { get; }

        /// <summary>
        /// How much of the product the package holds.
        /// </summary>
        public decimal Amount { get; }
    }
}
