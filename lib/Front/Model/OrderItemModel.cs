/*
 * Wraps one order item so its product's name can be shown and its allergen groups looked up by
 * product id.
 */
using System.Collections.Generic;
using Brarovo.CashServer.Services;
using Brarovo.CashServer.Services.Data;
using Brarovo.CashServer.Services.Data.Orders;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces;

namespace Brarovo.Front.Model
{
    public class OrderItemModel : IOrderItemModel, IHasAllergenGroups
    {
        private readonly IOrderItem item;

        public OrderItemModel(IOrderItem item)
        {
            this.item = item;
        }

        public string Name
        {
            get { return item.Product.Name; }
        }

        public IEnumerable<IAllergenGroup> GetAllergenGroups()
        {
            // Nothing is cached here: each call asks the allergen-group service again.
            return ServiceFactory.Instance.AllergenGroup.GetAllergenGroupsForProduct(item.Product.Id);
        }
    }
}
