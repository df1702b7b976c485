using System.Collections.Generic;
using Brarovo.CashServer.Services.Data;

namespace Brarovo.Front.Common.MVCFramework.ModelInterfaces
{
    /// <summary>
    /// An order item model that knows the allergen groups of its product.
    /// </summary>
    public interface IHasAllergenGroups
    {
        IEnumerable<IAllergenGroup> GetAllergenGroups();
    }
}
