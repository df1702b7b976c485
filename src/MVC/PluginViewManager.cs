/*
 * Gives plugin view code two static accessors: the application-wide view manager and the view
 * factory. The view manager is cast to the concrete ViewManager class, so reading it throws
 * InvalidCastException if the registered instance is of another type. The factory is not cached;
 * it is resolved from the Unity factory container on every read.
 */
using System.Windows;
using Brarovo.Common;
using Brarovo.Framework.Attributes.JetBrains;
using Brarovo.Framework.Front.Plugins;
using Brarovo.Front.Common;
using Brarovo.Front.Common.Helpers;
using Brarovo.Front.Common.MVCFramework;
using Brarovo.Front.Controllers;
using Brarovo.Front.Controllers.Core;
using Brarovo.Front.Controllers.Core.Interfaces;
using Brarovo.Front.Controllers.Interfaces;
using Brarovo.Front.Controllers.Tabs;
using Brarovo.Front.Localization;
using Brarovo.Front.Main.MVC.States.PageStates;
using Brarovo.Front.Main.MVC.States.PageStates.PluginConfigPage;
using Brarovo.Front.Main.MVC.Views.Wpf;
using Brarovo.Front.Main.MVC.Views.Wpf.Controls.Dialogs;
using Brarovo.Front.Pages;
using Brarovo.Front.Pages.CreateOrder;
using Microsoft.Practices.Unity;
using Brarovo.Front.Model;
using Brarovo.Front.Details.Views.Wpf;
using Brarovo.Front.Views.CreateOrderPageState;

namespace Brarovo.Front.Main.MVC
{
	public class PluginViewManager
	{
		protected static ViewManager ViewManager
		{
			// Explicit cast rather than the interface, so callers can reach members that only the
			// concrete ViewManager class exposes.
			get { return (ViewManager) global::Brarovo.Front.Controllers.Core.Controller.ViewManager; }
		}

		protected static IViewFactory ViewFactory
		{
			get { return UnityHelper.GetFactoryContainer().Resolve<IViewFactory>(); }
		}
	}
}
