/*
 * Main turns command-line flags into startup behaviour and lets only one process with the given
 * instance name keep running. Inside a deferred trace-to-log block it preloads the config, builds
 * a generic host and configures log4net. The config can choose the culture, check disk space or
 * end the process. The host registers the cash-server and front-end services, the WPF App with
 * MainWindow, and the optional experimental API pieces. The provider is published to a static
 * container, an AppContext switch is set, and the host runs until the WPF lifetime ends, after
 * which a correct shutdown is recorded.
 */
#region Usings

using System;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Markup;

using Dapplo.Microsoft.Extensions.Hosting.Wpf;

using log4net;

using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

using Brarovo.CashServer.Configs;
using Brarovo.CashServer.Data;
using Brarovo.CashServer.Extensions;
using Brarovo.CashServer.Helpers;
using Brarovo.CashServer.Services;
using Brarovo.CashServer.Services.Helpers;
using Brarovo.CashServer.SqlServerCompact;
using Brarovo.CashServer.Sync;
using Brarovo.CashServer.Util;
using Brarovo.Common.Ui.Helpers;
using Brarovo.CrossPlatformUtils;
using Brarovo.Data;
using Brarovo.Framework;
using Brarovo.Framework.Common;
using Brarovo.Framework.Common.DependencyInjection;
using Brarovo.Framework.Common.Log;
using Brarovo.Framework.Xml;
using Brarovo.Front.Api.Host.Core;
using Brarovo.Front.Common;
using Brarovo.Front.Common.Api;
using Brarovo.Front.Common.Ui;
using Brarovo.Front.Common.Ui.Core;
using Brarovo.Front.Controllers;
using Brarovo.Front.Controllers.Core.Interfaces;
using Brarovo.Front.Main.MVC;
using Brarovo.Front.Model;
using Brarovo.Front.Views;
using Brarovo.Front.Views.Cheques;
using Brarovo.Licensing.Core;

#endregion

namespace Brarovo.Front.Main {
	public class Program {
		[STAThread]
		public static void Main() {
			// Skip(1) drops the executable path that GetCommandLineArgs puts first; flags are
			// matched exactly and case-sensitively, and unknown arguments are ignored.
			var args = Environment.GetCommandLineArgs().Skip(1).ToArray();
			var needReset = args.Contains("-ResetTerminalSynchronization");
			var needForceWait = args.Contains("-WaitPreviousInstanceShutdown");
			var hideOnStart = args.Contains("-HideWindowOnStart");
			var useUiAutomationPeer = args.Contains("-UiAutomationPeer");
			// The wait uses the same instance name as the check below and runs before it, so a
			// restarted or reset process checks only after that wait returns.
			if(needReset || needForceWait) {
				SingleInstance.Wait("velvoBexInstance");
			}
			// The reset flag reaches the rest of the app through this object, which ConfigureHost
			// registers as a singleton.
			var startupOptions = new AppStartupOptions {
				EntitiesStorageDeletingRequested = needReset,
				HideWindowOnStart = hideOnStart
			};
			// A second instance exits with code 0 before any config is read or host is built.
			if(!SingleInstance.IsFirstInstance("velvoBexInstance")) {
				Environment.Exit(0);
			}
			// Assigned only inside the callback below; Run further down relies on that callback
			// having completed Build.
			IHost host = null;

			var logWrapper = new LogWrapper(typeof(App));
			// The second delegate supplies logWrapper.Log as the target for trace output raised
			// inside the block, where log4net itself is configured only in the last step.
			RedirectingTraceListner.WithDeferredOutputToLog(() => {
				// Must come first: PreloadConfig reads HomePathHelper.ConfigFile and the log setup
				// uses HomePathHelper.LogsPath.
				HomePathHelper.InitOverridedHomePath(appHasWriteRestrictions: true);

				// Config may be null, in which case both experimental flags fall back to false.
				var config = StartupUtils.PreloadConfig(logWrapper);
				var enableExperimentalInternalApi = config?.EnableExperimentalInternalApi ?? false;
				var enableExperimentalExternalApi = config?.EnableExperimentalExternalApi ?? false;

				var builder = Host.CreateDefaultBuilder();
				ConfigureHost(builder, startupOptions, enableExperimentalInternalApi, useUiAutomationPeer);
				// ConfigureApiHost runs before the endpoint and plugin steps, and
				// ConfigureApiServices runs after them, whichever flags are on.
				if(enableExperimentalInternalApi || enableExperimentalExternalApi) {
					builder.ConfigureApiHost();
					if(config?.EnableExperimentalInternalApi ?? false) {
						Trace.TraceInformation("Starting with experimental internal API.");
						builder.InitInternalEndpoint();
					}
					if(config?.EnableExperimentalExternalApi ?? false) {
						Trace.TraceInformation("Starting with experimental external API.");
						builder.LoadPlugins("Plugins");
					}
					builder.ConfigureApiServices();
				}
				host = builder.Build();
				// Set before Run, so code not created by the container can resolve services once
				// the WPF application starts.
				RuntimeProxyContainer.Services = host.Services;
				LogFactory.Instance.ConfigureFromConfig(FrontConfigFilePaths.Log, HomePathHelper.LogsPath);
			}, () => logWrapper.Log);

			// The switch is set before host.Run, so it is in place before any WPF panel is
			// created.
			DisableCollectionChangesFix();

			host.Run();

			// Reached only when Run returns normally; an exception or Environment.Exit skips this
			// record.
			CashServerInfoHelper.SetLastShutdownIsCorrect();
		}

		internal static void ConfigureHost(IHostBuilder host, AppStartupOptions startupOptions, bool enableExperimentalInternalApi, bool useUiAutomationPeer) {
			host.ConfigureServices(services => {
					services.AddLogging(loggingBuilder => {
						loggingBuilder.AddLog4Net(); // Добавляем возможность логгировать через log4net
						// A null category applies the Trace minimum level to every logger
						// category.
						loggingBuilder.AddFilter(null, LogLevel.Trace);
					});
					services.AddSingleton<SplashScreenService>();
					services.RegisterLogFactory();
					services.AddSingleton<IAuthenticationTokenStore, AuthenticationTokenStore>();
					services.ConfigureCashServerServices();
					services.RegisterServiceClientFactory();	//ProxyServiceClient регистрировать после всех зависимостей, чтоб трейсы это отражали
					services.ConfigureServiceFactory();
					services.ConfigureRedirectedServices(enableExperimentalInternalApi);
					services.RegisterViewFactory();
					services.RegisterMainUi(useUiAutomationPeer);
					services.RegisterModelFactory();
					services.RegisterControllerFactory();
					// The three view-manager registrations forward to one ViewManager instance, so
					// resolving any of the interfaces yields the same object.
					services.AddSingleton<IViewManager>(_ => new ViewManager());
					services.AddSingleton(provider => (IViewManagerBase)provider.GetService(typeof(IViewManager)));
					services.AddSingleton<IViewManagerForApi>(provider => provider.GetService<IViewManager>());
					services.RegisterModels();
					// Registers the exact instance built in Main, carrying the reset and
					// hide-on-start flags.
					services.AddSingleton(startupOptions);
				})
				.ConfigureWpf(wpfBuilder => {
					// App becomes the WPF application and MainWindow its main window.
					wpfBuilder.UseApplication<App>()
						.UseWindow<MainWindow>();
				})
				.UseWpfLifetime();
		}

		private static void DisableCollectionChangesFix() {
			// https://msdn.microsoft.com/library/mt794151
			AppContext.SetSwitch("Switch.System.Windows.Controls.VirtualizingStackPanel.OptOutOfCollectionChangeFix", true);
		}
	}

	public static class ServiceCollectionExtensions {
		/// <summary>
		/// The forwarding factories make IMainControllerBase, IPrintManagerForApi and IImageResizer
		/// resolve to the same singleton as IMainController, IPrintManager and IImageHelper.
		/// WpfApplicationHelper receives the UI automation flag read from the command line.
		/// </summary>
		public static IServiceCollection RegisterMainUi(this IServiceCollection services, bool useUiAutomationPeer) {
			return services.AddSingleton<IMainController, MainController>()
				.AddSingleton<IMainControllerBase>(provider => provider.GetService<IMainController>())
				.AddSingleton<IUserInteractionService, UserInteractionService>()
				.AddSingleton<IPrintManager, PrintManager>()
				.AddSingleton<IPrintManagerForApi>(provider => provider.GetService<IPrintManager>())
				.AddSingleton<ICashChequeService, CashChequeService>()
				.AddSingleton<IReportCashChequeService, ReportCashChequeService>()
				.AddSingleton<IMainThreadDispatcher, UiDispatcher>()
				.AddSingleton<IApplicationHelper>(_ => new WpfApplicationHelper(useUiAutomationPeer))
				.AddSingleton<ISqlCeToSQLiteMigrator, SqlCeToSQLiteMigrator>()
				.AddSingleton<IImageHelper, ImageHelper>()
				.AddSingleton<IImageResizer>(provider => provider.GetService<IImageHelper>())
				.AddSingleton<IRemotingHelper, RemotingHelper>();
		}
	}

	/// <summary>
	/// Holds at most one splash reference; Hide does nothing if nothing is shown, and clearing the
	/// field lets a later Show create a fresh splash.
	/// </summary>
	class SplashScreenService {
		private SplashScreen splash;

		public void Show() {
			splash = new SplashScreen();
			splash.Open(Properties.Resources.splashscreen);
		}

		public void Hide() {
			splash?.Close();
			splash = null;
		}
	}
}
