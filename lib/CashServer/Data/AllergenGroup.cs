/*
 * A named allergen group; ProductAllergenGroup links products to it by Id.
 */
using System;
using Brarovo.CashServer.Services.Data;

namespace Brarovo.CashServer.Data
{
    public class AllergenGroup : IAllergenGroup
    {
        public Guid Id { get; set; } = Guid.NewGuid();

        public string Name { get; set; }
    }
}
