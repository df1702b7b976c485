// Replacement for Dapplo.Microsoft.Extensions.Hosting.Wpf, which no registry serves: the calls the
// program makes (ConfigureWpf, UseApplication, UseWindow, UseWpfLifetime), written from those calls.
// The application and its main window come from the container and run on their own STA thread;
// when the application exits, the host stops.
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;

namespace Dapplo.Microsoft.Extensions.Hosting.Wpf
{
    public interface IWpfBuilder
    {
        IWpfBuilder UseApplication<TApplication>() where TApplication : Application;

        IWpfBuilder UseWindow<TWindow>() where TWindow : Window;
    }

    public static class WpfHostBuilderExtensions
    {
        public static IHostBuilder ConfigureWpf(this IHostBuilder hostBuilder, Action<IWpfBuilder> configure)
        {
            var wpfBuilder = new WpfBuilder();
            configure(wpfBuilder);
            return hostBuilder.ConfigureServices(services =>
            {
                services.AddSingleton(wpfBuilder.ApplicationType);
                services.AddSingleton(wpfBuilder.WindowType);
                services.AddSingleton(wpfBuilder);
                services.AddHostedService<WpfHostedService>();
            });
        }

        /// <summary>
        /// The host lives as long as the WPF application: it does not wait for a console's Ctrl+C.
        /// </summary>
        public static IHostBuilder UseWpfLifetime(this IHostBuilder hostBuilder)
        {
            return hostBuilder.ConfigureServices(services => services.AddSingleton<IHostLifetime, WpfLifetime>());
        }

        private sealed class WpfBuilder : IWpfBuilder
        {
            public Type ApplicationType { get; private set; }

            public Type WindowType { get; private set; }

            public IWpfBuilder UseApplication<TApplication>() where TApplication : Application
            {
                ApplicationType = typeof(TApplication);
                return this;
            }

            public IWpfBuilder UseWindow<TWindow>() where TWindow : Window
            {
                WindowType = typeof(TWindow);
                return this;
            }
        }

        private sealed class WpfHostedService : IHostedService
        {
            private readonly IServiceProvider provider;
            private readonly WpfBuilder wpfBuilder;
            private readonly IHostApplicationLifetime lifetime;

            public WpfHostedService(IServiceProvider provider, WpfBuilder wpfBuilder, IHostApplicationLifetime lifetime)
            {
                this.provider = provider;
                this.wpfBuilder = wpfBuilder;
                this.lifetime = lifetime;
            }

            public Task StartAsync(CancellationToken cancellationToken)
            {
                var uiThread = new Thread(RunApplication) { Name = "WPF UI" };
                uiThread.SetApartmentState(ApartmentState.STA);
                uiThread.Start();
                return Task.CompletedTask;
            }

            public Task StopAsync(CancellationToken cancellationToken)
            {
                var application = Application.Current;
                if (application != null && !application.Dispatcher.HasShutdownStarted)
                {
                    application.Dispatcher.Invoke(application.Shutdown);
                }
                return Task.CompletedTask;
            }

            private void RunApplication()
            {
                try
                {
                    var application = (Application)provider.GetRequiredService(wpfBuilder.ApplicationType);
                    application.MainWindow = (Window)provider.GetRequiredService(wpfBuilder.WindowType);
                    application.Run();
                }
                finally
                {
                    lifetime.StopApplication();
                }
            }
        }

        private sealed class WpfLifetime : IHostLifetime
        {
            public Task WaitForStartAsync(CancellationToken cancellationToken)
            {
                return Task.CompletedTask;
            }

            public Task StopAsync(CancellationToken cancellationToken)
            {
                return Task.CompletedTask;
            }
        }
    }
}
