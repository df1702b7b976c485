/*
 * A user entity: a name, an employee flag and rights.
 */
namespace Brarovo.CashServer.Services.Data
{
    public interface IUser : IEntity
    {
        string Name { get; }

        bool IsEmployee { get; }

        UserRights Rights { get; }
    }
}
