/*
 * A numbered session of one cash register with open and optional close times. Only the register's
 * id is stored. CashRegister is looked up through ServerEntities on each read and is left out of
 * the XML.
 */
using System;
using System.Xml.Serialization;
using Brarovo.CashServer.Services;
using Brarovo.CashServer.Services.Data;

namespace Brarovo.CashServer.Data
{
    public class CafeSession : ICafeSession
    {
        public Guid Id { get; set; } = Guid.NewGuid();

        public int Number { get; set; }

        public Guid CashRegisterId { get; set; }

        [XmlIgnore]
        public ICashRegister CashRegister
        {
            get { return ServiceFactory.Instance.ServerEntities.Get<CashRegister>(CashRegisterId); }
        }

        public DateTime OpenTime { get; set; }

        public DateTime? CloseTime { get; set; }
    }
}
