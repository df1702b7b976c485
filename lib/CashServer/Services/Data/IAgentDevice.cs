/*
 * A stored entity for a device, identified to people by name.
 */
namespace Brarovo.CashServer.Services.Data
{
    public interface IAgentDevice : IEntity
    {
        string Name { get; }
    }
}
