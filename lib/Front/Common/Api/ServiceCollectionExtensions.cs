using System;
using System.Collections.Generic;
using Microsoft.Extensions.DependencyInjection;
using Brarovo.CashServer.Services;
using Brarovo.Front.Api;
using Brarovo.Front.Api.Host.Core;
using Brarovo.Front.Common.Ui.Core;
using Brarovo.Front.Controllers.Core.Interfaces;

namespace Brarovo.Front.Common.Api
{
    public static class ServiceCollectionExtensions
    {
        /// <summary>
        /// The API's services are the program's own, handed on: the API gives plugins the same
        /// instances the program uses. With the internal API, plugins get the program's internal
        /// services as well.
        /// </summary>
        public static IServiceCollection ConfigureRedirectedServices(this IServiceCollection services, bool enableExperimentalInternalApi)
        {
            var apiServiceTypes = new List<Type> { typeof(IFrontOfficeExtensionsService), typeof(IPrintManagerForApi), typeof(IViewManagerForApi), typeof(IUserInteractionService) };
            if (enableExperimentalInternalApi)
                apiServiceTypes.AddRange(new[] { typeof(IServiceFactory), typeof(IPrintManager), typeof(IViewManager) });
            return services.AddSingleton(ApiServiceProviderFactory.ExtensionsService)
                .AddSingleton(new ApiServiceTypes(apiServiceTypes));
        }
    }
}
