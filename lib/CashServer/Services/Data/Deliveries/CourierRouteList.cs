/*
 * Groups one courier's delivery orders with the departure time. All three values are fixed by the
 * constructor, and the list is kept as the given instance, not copied.
 */
using System;
using System.Collections.Generic;

namespace Brarovo.CashServer.Services.Data.Deliveries
{
    /// <summary>
    /// The delivery orders one courier takes on one trip.
    /// </summary>
    public class CourierRouteList
    {
        public CourierRouteList(IUser courier, DateTime departureTime, IReadOnlyList<IDeliveryOrder> orders)
        {
            Courier = courier;
            DepartureTime = departureTime;
            Orders = orders;
        }

        public IUser Courier { get; }

        public DateTime DepartureTime { get; }

        public IReadOnlyList<IDeliveryOrder> Orders { get; }
    }
}
