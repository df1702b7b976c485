using System;
using Brarovo.CashServer.Services.Data;

namespace Brarovo.CashServer.Data
{
    /// <summary>
    /// Links a product to one of its allergen groups.
    /// </summary>
    public class ProductAllergenGroup : IEntity
    {
        public Guid Id { get; set; } = Guid.NewGuid();

        public Guid ProductId { get; set; }

        public Guid AllergenGroupId { get; set; }
    }
}
