/*
 * One payment of Sum by a payment type. BaseType is looked up through ServerEntities by
 * PaymentTypeId on each read and is not serialized.
 */
using System;
using System.Xml.Serialization;
using Brarovo.CashServer.Services;
using Brarovo.CashServer.Services.Data;

namespace Brarovo.CashServer.Data
{
    public class PaymentItem : IPaymentItem
    {
        public Guid Id { get; set; } = Guid.NewGuid();

        public Guid PaymentTypeId { get; set; }

        [XmlIgnore]
        public IPaymentType BaseType
        {
            get { return ServiceFactory.Instance.ServerEntities.Get<PaymentType>(PaymentTypeId); }
        }

        public decimal Sum { get; set; }
    }
}
