namespace Brarovo.Front.Views.Cheques.Reports
{
    /// <summary>
    /// The reports a custom Stimulsoft template can be configured for.
    /// </summary>
    public enum StiReportType
    {
        PRICE_TICKET,
        DELIVERY_STICKER,
        DELIVERY_STICKER_FOR_REGULAR_ORDER,
        COOKING_COMPLETE_STICKER,
        TORG12,
        INVOICE_BILL,
        DELIVERY_INVOICE,
        COURIER_ROUTE_LIST,
        VAT_INVOICE,
        VAT_INVOICE_SHORTENED
    }
}
