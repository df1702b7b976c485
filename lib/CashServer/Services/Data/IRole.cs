/*
 * A role entity with a display name and a Guid Id.
 */
namespace Brarovo.CashServer.Services.Data
{
    public interface IRole : IEntity
    {
        string Name { get; }
    }
}
