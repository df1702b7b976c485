using System;
using System.Threading;
using System.Windows.Threading;
using log4net;
using Brarovo.CashServer.Services;
using Brarovo.CashServer.Services.Data;
using Brarovo.Framework.Common;
using Brarovo.Front.Common;
using Brarovo.Front.Common.Ui.Core;
using Brarovo.Front.Controllers.Core;
using Brarovo.Front.Controllers.Core.Interfaces;
using Brarovo.Front.Main.MVC;
using Brarovo.Front.Main.MVC.Screens.States;

namespace Brarovo.Front.Main
{
    /// <summary>
    /// Runs the main window: its first screen, the user's login and idle logout, the errors nobody
    /// else handled, and the program's stop.
    /// </summary>
    public sealed class MainController : IMainController, IDisposable
    {
        private readonly LogoutTimer logoutTimer;
        private readonly IDisposable errorsSubscription;

        public MainController(IUserInteractionService userInteraction)
        {
            logoutTimer = new LogoutTimer(() => UiDispatcher.Post(LogOut), IdleTimeHelper.GetIdleTime);
            // Background work tells the user of its failures; they are shown on the UI thread.
            errorsSubscription = userInteraction.Errors.Subscribe(message => UiDispatcher.Post(() => ViewManager.MessageBox.ShowError(message)));
        }

        private static ILog Log
        {
            get { return LogFactory.Instance.GetLogger(typeof(MainController)); }
        }

        private static IViewManager ViewManager
        {
            get { return Controller.ViewManager; }
        }

        public void SetMainWindow(MainWindow mainWindow)
        {
            // Called from the window's Loaded event, so this is the UI thread's context.
            UiDispatcher.Initialize(SynchronizationContext.Current);
            ((ViewManager)ViewManager).Attach(mainWindow.PageHost, mainWindow.PopupLayer);
        }

        /// <summary>
        /// The start screen, with no way back from it.
        /// </summary>
        public void GoToStart()
        {
            ViewManager.NavigateTo(new StartScreenState());
            ViewManager.DisableGoBack();
        }

        public void Login(IUser user)
        {
            ServiceFactory.Instance.Users.Login(user);
            logoutTimer.Start();
            Log.Info("User logged in: " + user.Name);
            GoToStart();
        }

        public void LogOut()
        {
            logoutTimer.Stop();
            ServiceFactory.Instance.Users.Logout();
            GoToStart();
        }

        public IDisposable SuspendLogoutTimer()
        {
            return logoutTimer.Suspend();
        }

        public bool CheckSystemShutdownWhilePreparingToUpgrade()
        {
            if (ViewManager.IsShuttingDown)
                Log.Info("The system asks to stop while the program stops already; it ends on its own.");
            return !ViewManager.IsShuttingDown;
        }

        /// <summary>
        /// The shutdown screen is entered unless the current screen refuses to be left; then the
        /// logout timer stops and stopped runs.
        /// </summary>
        public void TryStopServer(Action stopped)
        {
            if (!ViewManager.NavigateTo(new ShutdownScreenState()))
            {
                Log.Warn("The program is not stopped: the current screen cannot be left.");
                return;
            }
            logoutTimer.Stop();
            stopped();
        }

        public void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Log.Fatal("Unhandled exception, the program ends.", e.ExceptionObject as Exception);
            UiDispatcher.Execute(() => ViewManager.MessageBox.ShowError(e.ExceptionObject.ToString()));
        }

        public void UnhandledExceptionEventHandler(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            Log.Error("Unhandled exception on the UI thread.", e.Exception);
            ViewManager.MessageBox.ShowError(e.Exception.Message);
            e.Handled = true;
        }

        public void Dispose()
        {
            logoutTimer.Stop();
            errorsSubscription.Dispose();
        }
    }
}
