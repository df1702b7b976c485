using System.Collections.Generic;

namespace Brarovo.Front.Common.MVCFramework.ModelInterfaces
{
    /// <summary>
    /// The allergen groups of one dish.
    /// </summary>
    public interface IAllergenGroupsModel
    {
        string ProductName { get; }

        IReadOnlyList<string> GroupNames { get; }
    }
}
