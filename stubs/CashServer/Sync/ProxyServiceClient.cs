// Stand-in for the client of the back-office server (a server, not rebuilt here): the server is
// offline, so the connection is never Ok and the terminal works from its own entities storage.
using Brarovo.Front.Common.Api;

namespace Brarovo.CashServer.Sync
{
    public class ProxyServiceClient : IServiceClient
    {
        public ProxyServiceClient(IAuthenticationTokenStore tokenStore)
        {
            ConnectionStatus = ConnectionStatus.Offline;
        }

        public ConnectionStatus ConnectionStatus { get; }
    }
}
