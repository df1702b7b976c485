/*
 * A numbered table within a restaurant section.
 */
namespace Brarovo.CashServer.Services.Data
{
    public interface ITable : IEntity
    {
        int Number { get; }

        IRestaurantSection Section { get; }
    }
}
