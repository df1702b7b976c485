using System;
using System.Linq;
using Brarovo.CashServer.Services.Data.LockInfo;
using Brarovo.CashServer.Services.Data.Orders;

namespace Brarovo.CashServer.Services.Extensions
{
    public static class OrderExtensions
    {
        /// <summary>
        /// What the charged items cost.
        /// </summary>
        public static decimal GetChargedSum(this IBaseOrder order)
        {
            return order.Items.GetChargedItems().Sum(item => item.Sum);
        }

        /// <summary>
        /// What the charged items cost less what has been paid; below zero when overpaid.
        /// </summary>
        public static decimal GetUnpaidSum(this IBaseOrder order)
        {
            return order.GetChargedSum() - order.Payments.Sum(payment => payment.Sum);
        }

        /// <summary>
        /// Puts the order in the terminal's storage in place of the one with its id; the token
        /// must hold its lock.
        /// </summary>
        public static void Save(this IBaseOrderEntity order, ILockedObjectsToken token)
        {
            token.VerifyLock(order);
            ServiceFactory.Instance.FrontEntities.AddOrReplace(order);
        }

        /// <summary>
        /// An order still open whose payment failed on a cash register is to be paid there again.
        /// </summary>
        public static bool NeedToContinuePaymentAfterFailOnCashRegister(this IBaseOrderEntity order)
        {
            return !order.CloseTime.HasValue && order.CashRegisterIdPaymentFailed != Guid.Empty;
        }
    }
}
