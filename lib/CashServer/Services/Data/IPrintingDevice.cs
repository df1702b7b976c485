/*
 * An agent device that prints; it adds no members.
 */
namespace Brarovo.CashServer.Services.Data
{
    public interface IPrintingDevice : IAgentDevice
    {
    }
}
