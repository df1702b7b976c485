/*
 * Filters lookups in the program's container: a service type listed in ApiServiceTypes is resolved
 * from the container, and any other type is answered with null.
 */
using System;

namespace Brarovo.Front.Api.Host.Core
{
    /// <summary>
    /// The program's container as plugins see it: only the API's services.
    /// </summary>
    public sealed class ApiServiceProvider : IServiceProvider
    {
        private readonly IServiceProvider services;
        private readonly ApiServiceTypes apiServiceTypes;

        public ApiServiceProvider(IServiceProvider services, ApiServiceTypes apiServiceTypes)
        {
            this.services = services;
            this.apiServiceTypes = apiServiceTypes;
        }

        public object GetService(Type serviceType)
        {
            // Null is what IServiceProvider gives for a type it does not know, so to a plugin a
            // type left off the list looks unregistered, even when the container holds it.
            return apiServiceTypes.Contains(serviceType) ? services.GetService(serviceType) : null;
        }
    }
}
