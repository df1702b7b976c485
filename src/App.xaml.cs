/*
 * Starts the desktop front end: the constructor shows a splash screen, loads the theme dictionary,
 * initializes the cash server, picks a visual configuration and wires exception, session-ending
 * and exit handlers. OnStartup then shows the main window, and OnMainWindowLoaded gives it to the
 * main controller, goes to the start screen and hides the splash. On exit the card processor is
 * detached before the controller is disposed. Any failure during construction is logged and
 * rethrown.
 */
using System;
using System.Windows;
using System.Windows.Threading;
using log4net;
using Microsoft.Extensions.DependencyInjection;
using Brarovo.CashServer.Data;
using Brarovo.CashServer.Services;
using Brarovo.CashServer.Util;
using Brarovo.Framework.Common;
using Brarovo.Framework.Common.CardProcessor;
using Brarovo.Framework.Common.Currency;
using Brarovo.Front.Common.Ui;
using Brarovo.Front.Common.Ui.Core.VisualConfig;
using Brarovo.Front.Common.Ui.Resources.Theme;
using Brarovo.Front.Controllers;

namespace Brarovo.Front.Main
{
    public sealed class App : Application
    {
        private readonly MainController mainController;
        private readonly SplashScreenService splashScreenService;

        /// <summary>
        /// The provider must be able to resolve SplashScreenService and MainWindow, or construction
        /// throws.
        /// </summary>
        public App(IServiceProvider provider, AppStartupOptions startupOptions)
        {
            splashScreenService = provider.GetRequiredService<SplashScreenService>();
            // The splash is shown before the slow setup below, and stays up until
            // OnMainWindowLoaded hides it.
            splashScreenService.Show();

            var themes = new ResourceDictionary
            {
                Source = new Uri("pack://application:,,,/velvoBex.Net;component/Themes/generic.xaml")
            };
            // This replaces the application's whole resource dictionary with the theme dictionary.
            Resources = themes;
            var logger = LogFactory.Instance.GetLogger<App>();
            logger.Info("Front.Net starting in desktop mode...");
            try
            {
                if (startupOptions.EntitiesStorageDeletingRequested)
                    FileSystemUtils.DeleteEntitiesStorage(logger);

                var serviceFactory = ServiceFactory.Instance;
                serviceFactory.CashServer.Init();
                // In debug window mode the common configuration is used whatever the screen size.
                if (serviceFactory.Config.DebugMode && serviceFactory.Config.CashServerDebugConfig.WindowMode)
                    VisualConfiguration.Instance = new CommonVisualConfiguration();
                else
                {
                    double screenWidth = SystemParameters.PrimaryScreenWidth;
                    // Both bounds are inclusive: a width of 800 gives small, 1024 gives common and
                    // 1920 gives large.
                    if (screenWidth <= 800.0)
                        VisualConfiguration.Instance = new SmallVisualConfiguration();
                    else if (screenWidth >= 1920.0)
                        VisualConfiguration.Instance = new LargeVisualConfiguration();
                    else
                        VisualConfiguration.Instance = new CommonVisualConfiguration();
                }

                DbgHelper.AttachDebuggerIfPresent();
                // The lambda reads the properties instance each time currency is resolved, not
                // once here.
                CurrencyHelper.SetCurrencyProviderResolver(() => FrontCorporatedProperties.Instance);
                serviceFactory.Config.HideWindowOnStart = startupOptions.HideWindowOnStart;
                mainController = (MainController)MainControllerInstance.Instance;
                // When a debugger is attached, the controller's handlers are not installed, so
                // unhandled exceptions reach the debugger instead. The check comes after
                // AttachDebuggerIfPresent so that an attach made there is seen.
                if (!DbgHelper.IsDebuggerAttached)
                {
                    AppDomain.CurrentDomain.UnhandledException += mainController.CurrentDomain_UnhandledException;
                    DispatcherUnhandledException += new DispatcherUnhandledExceptionEventHandler(mainController.UnhandledExceptionEventHandler);
                }

                ThemeManager.ApplyTheme(serviceFactory.Config.CashServerConfig.UiThemeName);
                SessionEnding += App_SessionEnding;
                Exit += App_Exit;

                // Check just to assert that it's resolvable
                provider.GetRequiredService<MainWindow>();
            }
            catch (Exception ex)
            {
                logger.Error("Application start error", ex);
                // Rethrowing keeps the start failure fatal after it has been logged.
                throw;
            }
        }

        protected override void OnStartup(StartupEventArgs e)
        {
            // This relies on WPF having set MainWindow to the first Window created in the
            // application.
            MainWindow.Show();
            base.OnStartup(e);
        }

        private void App_Exit(object sender, ExitEventArgs e)
        {
            CardProcessor.Instance.Detach();
            mainController.Dispose();
            LogFactory.Instance.GetLogger(typeof(App)).Info("Application closed");
        }

        private void App_SessionEnding(object sender, SessionEndingCancelEventArgs e)
        {
            // Ending the session is always cancelled here. The app shuts down only through
            // TryStopServer, and only when the upgrade check returns true.
            e.Cancel = true;
            if (!MainControllerInstance.Instance.CheckSystemShutdownWhilePreparingToUpgrade())
                return;
            mainController.TryStopServer(new Action(Shutdown));
        }
        
        /// <summary>
        /// Must be called once the main window has loaded, because it casts MainWindow and hands it
        /// to the controller.
        /// </summary>
        public void OnMainWindowLoaded()
        {
            mainController.SetMainWindow((MainWindow)MainWindow);
            mainController.GoToStart();
            splashScreenService.Hide();
        }
    }
}
