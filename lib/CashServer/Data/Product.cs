using System;
using System.Linq;
using System.Xml.Serialization;
using Brarovo.CashServer.Services;
using Brarovo.CashServer.Services.Data;

namespace Brarovo.CashServer.Data
{
    public class Product : IProduct
    {
        /// <summary>
        /// In-store barcodes hold the article number in five digits.
        /// </summary>
        private const int BarcodeNumLength = 5;

        public Guid Id { get; set; } = Guid.NewGuid();

        public string Name { get; set; }

        public string Num { get; set; }

        public decimal Price { get; set; }

        public bool UseBalanceForSell { get; set; }

        public Guid? CookingPlaceId { get; set; }

        [XmlIgnore]
        public bool IsValidForBarcode
        {
            get { return !string.IsNullOrEmpty(Num) && Num.Length <= BarcodeNumLength && Num.All(char.IsDigit); }
        }

        [XmlIgnore]
        public IRestaurantSection CookingPlace
        {
            get { return ServiceFactory.Instance.ServerEntities.Get<RestaurantSection>(CookingPlaceId); }
        }
    }
}
