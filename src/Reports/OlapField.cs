namespace Brarovo.Front.Main.Reports
{
    /// <summary>
    /// Класс с константами, обозначающими имена полей, требуемых ф-ции.
    /// </summary>
    internal static class OlapField
    {
        /// <summary>
        /// Кассир.
        /// </summary>
        public const string CashierName = "Cashier";

        /// <summary>
        /// Имя официанта принявшего заказ.
        /// </summary>
        public const string OrderWaiterName = "OrderWaiter.Name";

        /// <summary>
        /// Сумма скидки распределенной на блюдо (за исключением внесений).
        /// </summary>
        public const string DishDiscountSum = "DishDiscountSumInt";

        /// <summary>
        /// Сумма блюда до применения всех скидок и акций (без внесений).
        /// </summary>
        public const string DishSum = "DishSumInt";

        /// <summary>
        /// Дата/время открытия заказа.
        /// </summary>
        public const string OpenTime = "OpenTime";

        /// <summary>
        /// Дата/время закрытия заказа.
        /// </summary>
        public const string CloseTime = "CloseTime";

        /// <summary>
        /// Номер заказа.
        /// </summary>
        public const string OrderNum = "OrderNum";

        /// <summary>
        /// Идентификатор сессии блюда в заказе.
        /// </summary>
        public const string SessionIdOperDay = "SessionID.OperDay";       
    }
}
