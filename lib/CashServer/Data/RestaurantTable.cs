/*
 * A numbered table in one section. Section is looked up through ServerEntities by SectionId on
 * each read and is left out of the XML.
 */
using System;
using System.Xml.Serialization;
using Brarovo.CashServer.Services;
using Brarovo.CashServer.Services.Data;

namespace Brarovo.CashServer.Data
{
    public class RestaurantTable : ITable
    {
        public Guid Id { get; set; } = Guid.NewGuid();

        public int Number { get; set; }

        public Guid SectionId { get; set; }

        [XmlIgnore]
        public IRestaurantSection Section
        {
            get { return ServiceFactory.Instance.ServerEntities.Get<RestaurantSection>(SectionId); }
        }
    }
}
