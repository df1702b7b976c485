/*
 * Builds the payment screen's data from the orders being paid, the starting sum and payment type,
 * the lock holders keyed by id, the token holding their locks, and the delivery data.
 */
using System;
using System.Collections.Generic;
using Brarovo.CashServer.Services.Data;
using Brarovo.CashServer.Services.Data.LockInfo;
using Brarovo.CashServer.Services.Data.OrderPayments;

namespace Brarovo.CashServer.Services
{
    /// <summary>
    /// Makes the data the screens work on.
    /// </summary>
    public class DataFactory
    {
        public IPaymentPageData GetPaymentPageData(OrdersPaymentInfo ordersPaymentInfo, decimal initialSum, IPaymentType initialPaymentType,
            IDictionary<Guid, ILockHolder> lockHolders, ILockedObjectsToken token, DeliveryAdditionalPaymentData deliveryAdditionalPaymentData)
        {
            // Each call makes a new PaymentPageData.
            return new PaymentPageData(ordersPaymentInfo, initialSum, initialPaymentType, lockHolders, token, deliveryAdditionalPaymentData);
        }
    }
}
