/*
 * Sets up the main window from the visual and program configuration and exposes the two panels
 * that ViewManager.Attach takes: PageHost for pages and PopupLayer for popups. Its Loaded event
 * hands control to the App's OnMainWindowLoaded. Whether automation clients see the window's
 * contents depends on the application helper.
 */
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using Brarovo.CashServer.Services;
using Brarovo.Front.Common.Ui;
using Brarovo.Front.Common.Ui.Core.VisualConfig;

namespace Brarovo.Front.Main
{
    /// <summary>
    /// The pages fill the window; the popups lie over them.
    /// </summary>
    public partial class MainWindow
    {
        private readonly IApplicationHelper applicationHelper;

        public MainWindow(IApplicationHelper applicationHelper)
        {
            this.applicationHelper = applicationHelper;
            InitializeComponent();
            FontSize = VisualConfiguration.Instance.FontSize;
            // Stored as a window resource, so markup inside the window that refers to the
            // ButtonHeight key finds the configured value.
            Resources["ButtonHeight"] = VisualConfiguration.Instance.ButtonHeight;
            var config = ServiceFactory.Instance.Config;
            // Outside a developer's window mode the terminal's screen is all the program's.
            if (!(config.DebugMode && config.CashServerDebugConfig.WindowMode))
            {
                WindowStyle = WindowStyle.None;
                WindowState = WindowState.Maximized;
            }
            // This check comes after the maximizing step, so it wins: a window set to hide on
            // start opens minimized even when it was just maximized.
            if (config.HideWindowOnStart)
                WindowState = WindowState.Minimized;
            // The cast requires Application.Current to be the program's App.
            Loaded += (sender, e) => ((App)Application.Current).OnMainWindowLoaded();
        }

        public ContentControl PageHost
        {
            get { return pageHost; }
        }

        public Panel PopupLayer
        {
            get { return popupLayer; }
        }

        /// <summary>
        /// Without UI automation the window shows its automation clients no elements inside it.
        /// </summary>
        protected override AutomationPeer OnCreateAutomationPeer()
        {
            // The helper chooses between the standard peer, which exposes the window's elements,
            // and a peer that exposes none.
            return applicationHelper.UseUiAutomationPeer ? base.OnCreateAutomationPeer() : new WindowWithoutChildrenAutomationPeer(this);
        }

        /// <summary>
        /// Keeps the window's own automation properties from WindowAutomationPeer and drops only
        /// its children.
        /// </summary>
        private sealed class WindowWithoutChildrenAutomationPeer : WindowAutomationPeer
        {
            public WindowWithoutChildrenAutomationPeer(Window owner) : base(owner)
            {
            }

            protected override System.Collections.Generic.List<AutomationPeer> GetChildrenCore()
            {
                // A null child list gives automation clients no elements below the window itself.
                return null;
            }
        }
    }
}
