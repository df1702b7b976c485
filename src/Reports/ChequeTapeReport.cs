/*
 * Rebuilds a tape of cheque copies for the current session and prints them in time order.
 * Calculate collects the pay-in/out events, the prepay and prepay-return cheques, two cheques for
 * each storno order, and one receipt for each closed order. Every entry is keyed by its timestamp,
 * so the sorted dictionary puts the tape in chronological order. GetBodyMarkup prints the stored
 * markups separated by double lines, so Calculate must run before it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Brarovo.CashServer.Reports;
using Brarovo.CashServer.Services;
using Brarovo.CashServer.Services.Data;
using Brarovo.CashServer.Services.Data.Orders;
using Brarovo.CashServer.Services.Data.Reports;
using Brarovo.CashServer.Services.Extensions;
using Brarovo.Data;
using Brarovo.Framework.Common;
using Brarovo.Framework.Common.Currency;
using Brarovo.Framework.Common.Print.Tags.Xml;
using Brarovo.Front.Localization.Resources;
using Brarovo.Front.PrintTemplates;
using Brarovo.Front.PrintTemplates.Reports;
using Brarovo.Front.PrintTemplates.Reports.TemplateModels;
using Brarovo.Framework.Data;
using Brarovo.Common.Extensions;

namespace Brarovo.Front.Main.Reports {
  sealed internal class ChequeTapeReport : RegularReport {
    public ChequeTapeReport() {

    }

    public override string Id {
      get {
        return ReportSource.CHEQUE_TAPE_REPORT._Value;
      }
    }

    public override string Name {
      get {
        return ReportLocalResources.ChequeTapeReportName;
      }
    }

    public override string Category {
      get {
        return ReportCategories.CashRegister;
      }
    }

    public override ReportRequirements Requirements {
      get {
        return ReportRequirements.RequiresSession;
      }
    }

    /// <summary>
    /// Keys are timestamps and values are cheque markup nodes. Add throws ArgumentException if two
    /// entries carry exactly the same DateTime.
    /// </summary>
    private readonly SortedDictionary<DateTime, object> chequesMarkups = new SortedDictionary<DateTime, object>();

    public override void Calculate() {
      base.Calculate();
      // Clearing first makes each Calculate rebuild the tape from scratch.
      chequesMarkups.Clear();
      var cafeSession = CheckAndGetCafeSession();
      
      // Each pay-in/out event of the session contributes its markup nodes, keyed by the event
      // date.
      Report.Services.PayInOut.GetEvents(cafeSession.Id).ForEach(evt => 
        chequesMarkups.Add(evt.Date, Report.Services.ReportCashCheques.GetPayInOutMarkup(CashRegister, evt).Nodes())
      );

      // Gets the session's order payment transactions and keeps only those that are prepay
      // transactions.
      var prepayTransactions = Brarovo.CashServer.Data.LocalTransactionManager.Instance
        .GetTransactionsBySessionId<Brarovo.CashServer.Data.OrderPaymentTransaction>(cafeSession.Id).OfType<IOrderPrepayTransaction>();

      foreach (var prepayTransaction in prepayTransactions) {
        
        var order = Report.Services.FrontEntities.TryGet<IBaseOrderEntity>(prepayTransaction.TransactionOrderId.Value);
        // A prepay whose order cannot be found is skipped without producing a cheque.
        if (order == null) {
          continue;
        }
        // A returning prepay prints a return cheque with the absolute sum, so a stored -500 prints
        // as 500. Any other prepay prints a prepay cheque with the sum as stored.
        var chequeMarkup = prepayTransaction.IsPrepayReturning()
          ? Report.Services.ReportCashCheques.GetPrepayReturnCheque(prepayTransaction.Date, prepayTransaction.Cashier, CashRegister, order,
            new[] {(Math.Abs(prepayTransaction.Sum), prepayTransaction.PaymentType, prepayTransaction.CurrencyInfo, prepayTransaction.PaymentComment)})
          : Report.Services.ReportCashCheques.GetPrepayCheque(prepayTransaction.Date, prepayTransaction.Cashier, CashRegister,
            order, new[] {(prepayTransaction.Sum, prepayTransaction.PaymentType, prepayTransaction.CurrencyInfo, prepayTransaction.PaymentComment)});
            
        chequesMarkups.Add(prepayTransaction.Date, chequeMarkup.Nodes());
      }

      var stornoOrders = cafeSession.GetStornedOrders();
      foreach (var stornoOrder in stornoOrders) {
        var stornoInfo = stornoOrder.StornoEvent;
        var fixedOrderPrices = Report.Services.PriceList.GetFixedOrderPrices(stornoOrder);
        var fixedOrderDiscounts = stornoOrder.Discounts.FixedAppliedDiscounts;
        // Payment discounts are computed from the order's fixed prices and fixed applied
        // discounts, keeping only payments for which IsDiscount is true.
        var paymentDiscounts = DiscountHelper.GetPaymentDiscountsForOrder(stornoOrder, p => p.IsDiscount(), fixedOrderDiscounts, fixedOrderPrices, false);
        // Closed-prepay transactions and any transaction with a negative sum are left out of the
        // storno cheques.
        var paymentsTransactions = stornoOrder.CloseInfo.GetPaymentTransactions(stornoOrder.Id)
          .Where(t => !(t is IOrderPrepayClosedTransaction))
          .Where(t => t.Sum >= 0)
          .ToList();

        // The two cheques for a storno order differ in the fourth argument and in their
        // timestamps: this one is stamped with the close time, the next one with the storno event
        // date.
        var chequeMarkup = Report.Services.CashRegister.CreateReceiptChequeTask(
         CashRegister,
         stornoOrder,
         paymentsTransactions,
         false,
         true,
         null,
         stornoOrder.CloseInfo.Cashier,
         fixedOrderPrices,
         paymentDiscounts,
         stornoOrder.CloseInfo.TaxationSystem);
        chequeMarkup.OperationTime = stornoOrder.CloseInfo.CloseTime;

        chequesMarkups.Add(stornoOrder.CloseInfo.CloseTime, Report.Services.ReportCashCheques.GetReceiptMarkup(chequeMarkup, new CashRegisterChequeExtensions(), isCopy: true, CashRegister, fixedOrderPrices).Nodes());

        // Same inputs as the previous call but with the fourth argument true; it is keyed by the
        // storno date, so it falls after the original receipt on the tape.
        var receiptMarkup = Report.Services.CashRegister.CreateReceiptChequeTask(
         CashRegister,
         stornoOrder,
         paymentsTransactions,
         true,
         true,
         null,
         stornoOrder.CloseInfo.Cashier,
         fixedOrderPrices,
         paymentDiscounts,
         stornoOrder.CloseInfo.TaxationSystem);
        receiptMarkup.OperationTime = stornoInfo.Date;

        chequesMarkups.Add(stornoInfo.Date, Report.Services.ReportCashCheques.GetReceiptMarkup(receiptMarkup, new CashRegisterChequeExtensions(), isCopy: true, CashRegister, fixedOrderPrices).Nodes());
      }

      var closedOrders = cafeSession.GetClosedOrders();
      foreach (var closedOrder in closedOrders) {
        var fixedOrderPrices = Report.Services.PriceList.GetFixedOrderPrices(closedOrder);
        var fixedOrderDiscounts = closedOrder.Discounts.FixedAppliedDiscounts;
        var paymentDiscounts = DiscountHelper.GetPaymentDiscountsForOrder(closedOrder, p => p.IsDiscount(), fixedOrderDiscounts, fixedOrderPrices, false);
        // Unlike the storno branch, closed orders drop only closed-prepay transactions and keep
        // those with negative sums.
        var paymentsTransactions = closedOrder.CloseInfo.GetPaymentTransactions(closedOrder.Id).Where(t => !(t is IOrderPrepayClosedTransaction)).ToList();
        var chequeMarkup = Report.Services.CashRegister.CreateReceiptChequeTask(
         CashRegister,
         closedOrder,
         paymentsTransactions,
         false,
         true,
         null,
         closedOrder.CloseInfo.Cashier,
         fixedOrderPrices,
         paymentDiscounts,
         closedOrder.CloseInfo.TaxationSystem);
        chequeMarkup.OperationTime = closedOrder.CloseInfo.CloseTime;

        chequesMarkups.Add(closedOrder.CloseInfo.CloseTime, Report.Services.ReportCashCheques.GetReceiptMarkup(chequeMarkup, new CashRegisterChequeExtensions(), isCopy: true, CashRegister, fixedOrderPrices).Nodes());
      }
    }

    /// <summary>
    /// Puts a separator before the first cheque, between every pair of cheques, and after the last.
    /// For three cheques the body is S c1 S c2 S c3 S; for none it is two separators.
    /// </summary>
    public override object GetBodyMarkup() => chequesMarkups.Values
      .SelectWithSeparator<object, object>(m => m, (_1, _2) => GetSeparator())
      .StartWith(new object[] { GetSeparator() })
      .ContinueWith((object)GetSeparator());

    /// <summary>
    /// A separator is a blank paragraph followed by a double line, and each call builds a new
    /// array.
    /// </summary>
    private static IEnumerable<XElement> GetSeparator() => new XElement[] { new Np(), PrintUtils.NewDoubleLine() };
  }
}
