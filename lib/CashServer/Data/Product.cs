/*
 * A product with number, price and an optional cooking place id. CookingPlace is resolved through
 * ServerEntities on each read. IsValidForBarcode decides whether Num can go into a barcode.
 * Neither computed property is written to the XML.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using Brarovo.CashServer.Services;
using Brarovo.CashServer.Services.Data;
using Brarovo.Framework.Common.Barcodes;

namespace Brarovo.CashServer.Data
{
    public class Product : IProduct
    {
        public Guid Id { get; set; } = Guid.NewGuid();

        public string Name { get; set; }

        public string Num { get; set; }

        public decimal Price { get; set; }

        public bool UseBalanceForSell { get; set; }

        public Guid? CookingPlaceId { get; set; }

        [XmlIgnore]
        public bool IsValidForBarcode
        {
            // Num must be non-empty, all digits and no longer than ProductNumLength. For example
            // "00123" passes when that limit is at least 5, while "12A" fails on the letter.
            get { return !string.IsNullOrEmpty(Num) && Num.Length <= BarcodeExtensions.ProductNumLength && Num.All(char.IsDigit); }
        }

        [XmlIgnore]
        public IRestaurantSection CookingPlace
        {
            get { return ServiceFactory.Instance.ServerEntities.Get<RestaurantSection>(CookingPlaceId); }
        }
    }
}
