/*
 * Builds the XML markup of prepay and prepay-return cheques. The two public methods differ only in
 * the title they pass to one shared builder. That builder lays out a centered title; the time,
 * cashier and cash register fields; and the order number. Then come the payment lines, one per
 * prepay, between two rules, and finally the total of the prepay sums.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Brarovo.CashServer.Services;
using Brarovo.CashServer.Services.Data;
using Brarovo.CashServer.Services.Data.Orders;
using Brarovo.Framework.Common.Currency;
using Brarovo.Framework.Common.Print.Tags.Xml;
using Brarovo.Front.Localization.Resources;

namespace Brarovo.Front.Views.Cheques
{
    public class CashChequeService : ICashChequeService
    {
        public XElement GetPrepayCheque(DateTime time, IUser cashier, ICashRegister cashRegister, IBaseOrder order,
            IReadOnlyCollection<(decimal, IPaymentType, CurrencyInfo, string)> prepays)
        {
            return GetCheque(ChequeLocalResources.PrepayChequeTitle, time, cashier, cashRegister, order, prepays);
        }

        public XElement GetPrepayReturnCheque(DateTime time, IUser cashier, ICashRegister cashRegister, IBaseOrder order,
            IReadOnlyCollection<(decimal, IPaymentType, CurrencyInfo, string)> prepays)
        {
            return GetCheque(ChequeLocalResources.PrepayReturnChequeTitle, time, cashier, cashRegister, order, prepays);
        }

        /// <summary>
        /// A line a prepay: its payment type and currency, and its sum.
        /// </summary>
        private static XElement GetCheque(string title, DateTime time, IUser cashier, ICashRegister cashRegister, IBaseOrder order,
            IReadOnlyCollection<(decimal Sum, IPaymentType PaymentType, CurrencyInfo Currency, string)> prepays)
        {
            // cashier, cashRegister and order are read with no null check, so none may be null.
            // Each payment line is named by the payment type, a space, then the currency. The
            // result adds up all prepay sums: prepays of 30 and 20 give 50, while an empty
            // collection gives no payment lines and 0. The tuple's fourth element is never read.
            return new Doc(
                new Center(title),
                ChequeTemplates.Field(ChequeLocalResources.Time, time.ToString(ChequeTemplates.TimeFormat)),
                ChequeTemplates.Field(ChequeLocalResources.Cashier, cashier.Name),
                ChequeTemplates.Field(ChequeLocalResources.CashRegister, string.Format(ChequeLocalResources.CashRegisterFormat, cashRegister.Name, cashRegister.Number)),
                new Left(string.Format(ChequeLocalResources.BillHeaderOrderNumberPattern, order.Number)),
                new Line(),
                ChequeTemplates.GetPaymentLines(prepays.Select(prepay => (prepay.PaymentType.Name + " " + prepay.Currency.Name, prepay.Sum))),
                new Line(),
                ChequeTemplates.Field(ChequeLocalResources.ResultSum, ChequeTemplates.FormatSum(prepays.Sum(prepay => prepay.Sum))));
        }
    }
}
