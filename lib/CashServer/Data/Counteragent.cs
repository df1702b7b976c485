/*
 * A named counteragent with a taxpayer id, referenced from Customer.LinkedCounteragentId.
 */
using System;
using Brarovo.CashServer.Services.Data;

namespace Brarovo.CashServer.Data
{
    public class Counteragent : ICounteragent
    {
        public Guid Id { get; set; } = Guid.NewGuid();

        public string Name { get; set; }

        public string TaxpayerId { get; set; }
    }
}
