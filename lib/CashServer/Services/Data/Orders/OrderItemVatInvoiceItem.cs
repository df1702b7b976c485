/*
 * Shows an order item as a VAT invoice line, reading its name, amount and sum from the item on
 * each call, with the VAT percent set once; at 20 percent, a sum of 120 gives a VatSum of 20.
 */
namespace Brarovo.CashServer.Services.Data.Orders
{
    public class OrderItemVatInvoiceItem : AbstractVatInvoiceItem
    {
        private readonly IOrderItem item;

        public OrderItemVatInvoiceItem(IOrderItem item, decimal vatPercent)
        {
            this.item = item;
            VatPercent = vatPercent;
        }

        public override string Name
        {
            get { return item.Product.Name; }
        }

        public override decimal Amount
        {
            get { return item.Amount; }
        }

        public override decimal Sum
        {
            get { return item.Sum; }
        }
    }
}
