/*
 * A customer with name, phone and an optional counteragent id. LinkedCounteragent is looked up
 * through ServerEntities on each read and is not written to the XML.
 */
using System;
using System.Xml.Serialization;
using Brarovo.CashServer.Services;
using Brarovo.CashServer.Services.Data;

namespace Brarovo.CashServer.Data
{
    public class Customer : ICustomer
    {
        public Guid Id { get; set; } = Guid.NewGuid();

        public string Name { get; set; }

        public string Phone { get; set; }

        public Guid? LinkedCounteragentId { get; set; }

        [XmlIgnore]
        public ICounteragent LinkedCounteragent
        {
            get { return ServiceFactory.Instance.ServerEntities.Get<Counteragent>(LinkedCounteragentId); }
        }
    }
}
