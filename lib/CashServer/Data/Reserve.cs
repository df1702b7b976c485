/*
 * A table reservation: optional customer, table ids, start time, guest count and comment. Customer
 * and Tables are resolved through ServerEntities on read. Only the ids are saved to the XML.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Brarovo.CashServer.Services;
using Brarovo.CashServer.Services.Data;
using Brarovo.CashServer.Services.Data.Orders;

namespace Brarovo.CashServer.Data
{
    public class Reserve : IReserve
    {
        public Guid Id { get; set; } = Guid.NewGuid();

        public Guid? CustomerId { get; set; }

        [XmlIgnore]
        public ICustomer Customer
        {
            get { return ServiceFactory.Instance.ServerEntities.Get<Customer>(CustomerId); }
        }

        public List<Guid> TableIds { get; set; } = new List<Guid>();

        [XmlIgnore]
        public IReadOnlyCollection<ITable> Tables
        {
            // Each read builds a new list with one lookup per id, in TableIds order and keeping
            // duplicates.
            get { return TableIds.Select(id => ServiceFactory.Instance.ServerEntities.Get<RestaurantTable>(id)).ToList(); }
        }

        public DateTime EstimatedStartTime { get; set; }

        public int GuestsCount { get; set; }

        public string Comment { get; set; }

        /// <summary>
        /// The linked order is kept only in memory; it is not written to the XML.
        /// </summary>
        [XmlIgnore]
        public IBaseOrder Order { get; set; }
    }
}
