/*
 * Immutable pairing of a product name with the names of its allergen groups, both kept exactly as
 * passed to the constructor.
 */
using System.Collections.Generic;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces;

namespace Brarovo.Front.Model
{
    public class AllergenGroupsModel : IAllergenGroupsModel
    {
        public AllergenGroupsModel(string productName, IReadOnlyList<string> groupNames)
        {
            ProductName = productName;
            GroupNames = groupNames;
        }

        public string ProductName { get; }

        public IReadOnlyList<string> GroupNames { get; }
    }
}
