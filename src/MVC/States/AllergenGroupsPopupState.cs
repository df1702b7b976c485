/*
 * Shows a popup listing the allergen group names of one product. Each constructor picks a source:
 * a product id looked up through the allergen group service, an order item that must carry
 * allergen groups, or a ready list. Enter resolves the groups on first call, keeps them, and hands
 * the product name with the group names to the view.
 */
using System;
using Brarovo.CashServer.Services.Data;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces;
using Brarovo.Front.Controllers.Core.Interfaces;
using Brarovo.Front.Common.MVCFramework;
using Brarovo.Front.Views;
using System.Collections.Generic;
using System.Linq;

namespace Brarovo.Front.Main.MVC.States
{
    internal sealed class AllergenGroupsPopupState : PopupState
    {
        private readonly Guid productId;
        private readonly string productName;
        private readonly IOrderItemModel orderItemModel;
        /// <summary>
        /// Null until Enter fills it, unless the third constructor supplies it; later Enter calls
        /// reuse the stored groups.
        /// </summary>
        private IEnumerable<IAllergenGroup> allergenGroups;
    
        public AllergenGroupsPopupState(Guid productId, string productName)
        {
            this.productName = productName;
            this.productId = productId;
        }

        public AllergenGroupsPopupState(IOrderItemModel orderItemModel)
        {
            // Rejecting such items here means the cast in Enter cannot fail.
            if (!(orderItemModel is IHasAllergenGroups))
            {
                throw new ArgumentException("Order item without allergens.");
            }
            this.productName = orderItemModel.Name;
            this.orderItemModel = orderItemModel;
        }

        public AllergenGroupsPopupState(string productName, IEnumerable<IAllergenGroup> allergenGroups)
        {
            this.productName = productName;
            this.allergenGroups = allergenGroups;
        }

        public override View Enter(IPopup popup)
        {
            if (allergenGroups == null)
            {
                if (orderItemModel == null)
                {
                    allergenGroups = ViewState.Services.AllergenGroup.GetAllergenGroupsForProduct(productId);
                }
                else
                {
                    var hasAllergenGroup = (IHasAllergenGroups)orderItemModel;
                    // ToList materialises the groups once, so later entries reuse this list
                    // instead of asking the item again.
                    allergenGroups = hasAllergenGroup.GetAllergenGroups().ToList();
                }
            }
            return ViewState.GetView<AllergenGroupsView>(
                ViewState.ModelFactory.GetAllergenGroups(
                    productName,
                    allergenGroups.Select(ag => ag.Name).ToArray()));
        }
    }
}
