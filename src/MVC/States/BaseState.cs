using System;
using System.Windows;
using System.Windows.Input;
using JetBrains.Annotations;
using log4net;
using Unity;
using Brarovo.CashServer.Services;
using Brarovo.Common;
using Brarovo.Framework.Common;
using Brarovo.Front.Common;
using Brarovo.Front.Common.MVCFramework;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces;
using Brarovo.Front.Controllers;
using Brarovo.Front.Controllers.Core;
using Brarovo.Front.Controllers.Core.Interfaces;
using Brarovo.Front.Controllers.Interfaces;
using Brarovo.Front.Localization;
using Brarovo.Front.Model;
using Brarovo.Front.Pages;
using Brarovo.Front.Views;

namespace Brarovo.Front.Main.MVC.States
{
	public abstract class BaseState
	{
		/// <summary>
		/// View, созданное сервисом View по запросу данной стадии
		/// </summary>
		public View View { get; protected set; }

		/// <summary>
		/// Обработка нажатия на кнопку на клавиатуре.
		/// </summary>
		public void HandleKeyPress(KeyEventArgs e)
		{
			// Key presses are dropped when no controller is registered or after exit cleared it;
			// the config flag is read again on every press.
			if (keyboardController != null && Services.Config.CashServerConfig.EnableKitchenKeyboard)
			{
				keyboardController.HandleKeyPress(e);
			}
		}

		#region Services
		protected static IServiceFactory Services
		{
			get { return CashServer.Services.ServiceFactory.Instance; }
		}

		protected ILog Log
		{
			// The logger is looked up on each access by the runtime type, so entries carry the
			// concrete subclass name.
			get { return LogFactory.Instance.GetLogger(GetType()); }
		}

		protected static IViewManager ViewManager
		{
			get { return global::Brarovo.Front.Controllers.Core.Controller.ViewManager; }
		}

		protected static IModelFactory ModelFactory
		{
			get { return ModelFactoryBase.Instance; }
		}

		protected static IControllerFactory ControllerFactory
		{
			get { return global::Brarovo.Front.Controllers.Core.Controller.Controllers; }
		}

		protected static IViewFactory ViewFactory
		{
			get { return UnityHelper.GetFactoryContainer().Resolve<IViewFactory>(); }
		}

		protected static IMessageBox MessageBox
		{
			get { return ViewManager.MessageBox; }
		}
		#endregion

		protected static void DisableGoBack()
		{
			ViewManager.DisableGoBack();
		}

		#region Resource disposal
		/// <summary>
		/// Created lazily by the first AddDisposable; states that never register anything keep it
		/// null, and the exit step then skips disposal.
		/// </summary>
		[CanBeNull] StackDisposable disposables;

		[NotNull]
		protected T AddDisposable<T>([NotNull] T disposable)
			where T : IDisposable
		{
			if (disposables == null)
			{
				disposables = new StackDisposable();
			}

			disposables.Push(disposable);
			// Returns the same instance so creation can be wrapped inline, as in var timer =
			// AddDisposable(new Timer(...)).
			return disposable;
		}

		protected void DisposeResourcesOnExit()
		{
			if (disposables != null)
			{
				disposables.Dispose();
				// Nulling lets a later AddDisposable start a fresh stack and makes a repeated exit
				// call do nothing.
				disposables = null;
			}
			// Clearing the reference stops HandleKeyPress forwarding and lets a controller be
			// registered again.
			keyboardController = null;
		}
		#endregion

		#region Keyboard

		[CanBeNull] IKeyboardController keyboardController;

		/// <summary>
		/// Регистрация контроллера клавиатуры. Ресурсы, связанные с контроллером, освобождаются по завершениии стадии вместе со стадией.
		/// </summary>
		protected void RegisterKeyboardController([NotNull] IKeyboardController controller)
		{
			if (controller == null)
			{
				throw new ArgumentNullException("controller");
			}

			// Only one controller per state lifetime; the slot is freed only by
			// DisposeResourcesOnExit.
			if (keyboardController != null)
			{
				throw new InvalidOperationException("Another keyboard controller has already been registered.");
			}

			keyboardController = controller;
			AddDisposable(keyboardController);
		}

		#endregion
	}
}
