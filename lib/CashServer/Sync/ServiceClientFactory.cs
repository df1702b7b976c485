/*
 * Each CreateClient call returns a new ProxyServiceClient. All of them share the one token store
 * the factory was constructed with, which the container supplies once for the singleton.
 */
using Brarovo.Front.Common.Api;

namespace Brarovo.CashServer.Sync
{
    public class ServiceClientFactory : IServiceClientFactory
    {
        private readonly IAuthenticationTokenStore tokenStore;

        public ServiceClientFactory(IAuthenticationTokenStore tokenStore)
        {
            this.tokenStore = tokenStore;
        }

        public IServiceClient CreateClient()
        {
            return new ProxyServiceClient(tokenStore);
        }
    }
}
