using System.Xml.Linq;
using Brarovo.CashServer.Services.Data;

namespace Brarovo.CashServer.Services.Print
{
    /// <summary>
    /// A document and the section whose printer it goes to.
    /// </summary>
    public class PrintItem
    {
        public PrintItem(IRestaurantSection restaurantSection, XElement documentRoot, bool saveToFile = false)
        {
            RestaurantSection = restaurantSection;
            DocumentRoot = documentRoot;
            SaveToFile = saveToFile;
        }

        public IRestaurantSection RestaurantSection { get; }

        public XElement DocumentRoot { get; }

        /// <summary>
        /// The printed sticker is also kept as a file.
        /// </summary>
        public bool SaveToFile { get; }
    }
}
