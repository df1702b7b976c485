/*
 * A named allergen group kept as an entity in storage.
 */
namespace Brarovo.CashServer.Services.Data
{
    public interface IAllergenGroup : IEntity
    {
        string Name { get; }
    }
}
