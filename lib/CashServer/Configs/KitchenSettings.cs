using System;
using System.Xml.Serialization;

namespace Brarovo.CashServer.Configs
{
    public class KitchenSettings
    {
        /// <summary>
        /// How long the notice of a dish deleted from a kitchen order stays open; null (or not
        /// positive) keeps it open until it is closed.
        /// </summary>
        [XmlIgnore]
        public TimeSpan? KitchenCloseDeletedDishPopUpDuration
        {
            get { return KitchenCloseDeletedDishPopUpSeconds.HasValue ? TimeSpan.FromSeconds(KitchenCloseDeletedDishPopUpSeconds.Value) : null; }
        }

        // XmlSerializer cannot write a TimeSpan, so the XML holds the seconds.
        public int? KitchenCloseDeletedDishPopUpSeconds { get; set; }
    }
}
