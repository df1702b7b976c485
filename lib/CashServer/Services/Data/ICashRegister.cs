/*
 * An agent device that is a cash register, identified by its number.
 */
namespace Brarovo.CashServer.Services.Data
{
    public interface ICashRegister : IAgentDevice
    {
        int Number { get; }
    }
}
