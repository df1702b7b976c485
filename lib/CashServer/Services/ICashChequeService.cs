/*
 * Makes the XML markup of prepay cheques and prepay return cheques. Each prepay is given as a
 * tuple of a decimal, a payment type, currency info and a string.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Brarovo.CashServer.Services.Data;
using Brarovo.CashServer.Services.Data.Orders;
using Brarovo.Framework.Common.Currency;

namespace Brarovo.CashServer.Services
{
    /// <summary>
    /// Makes the markup of the cheques that the cash register prints.
    /// </summary>
    public interface ICashChequeService
    {
        XElement GetPrepayCheque(DateTime time, IUser cashier, ICashRegister cashRegister, IBaseOrder order, IReadOnlyCollection<(decimal, IPaymentType, CurrencyInfo, string)> prepays);

        /// <summary>
        /// Takes the same arguments as GetPrepayCheque, for prepays being returned.
        /// </summary>
        XElement GetPrepayReturnCheque(DateTime time, IUser cashier, ICashRegister cashRegister, IBaseOrder order, IReadOnlyCollection<(decimal, IPaymentType, CurrencyInfo, string)> prepays);
    }
}
