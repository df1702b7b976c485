/*
 * Finds a product's allergen groups through link entities in the server storage: each link that
 * names the product yields the group its AllergenGroupId points to, one group per link, so a
 * product with no links gets an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.CashServer.Data;
using Brarovo.CashServer.Services.Data;

namespace Brarovo.CashServer.Services
{
    public class AllergenGroupService
    {
        private readonly IServiceFactory services;

        public AllergenGroupService(IServiceFactory services)
        {
            this.services = services;
        }

        public IReadOnlyList<IAllergenGroup> GetAllergenGroupsForProduct(Guid productId)
        {
            return services.ServerEntities.GetAll<ProductAllergenGroup>(link => link.ProductId == productId)
                .Select(link => services.ServerEntities.Get<AllergenGroup>(link.AllergenGroupId))
                .ToList();
        }
    }
}
