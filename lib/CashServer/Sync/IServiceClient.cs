/*
 * A client reports whether it can reach its server: Ok or Offline.
 */
namespace Brarovo.CashServer.Sync
{
    public interface IServiceClient
    {
        ConnectionStatus ConnectionStatus { get; }
    }

    public enum ConnectionStatus
    {
        Ok,
        Offline
    }
}
