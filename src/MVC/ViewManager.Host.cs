using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Brarovo.Framework.Common;
using Brarovo.Front.Common.MVCFramework;
using Brarovo.Front.Controllers.Core.Interfaces;
using Brarovo.Front.Localization.Resources;
using Brarovo.Front.Main.MVC.Screens.States;
using Brarovo.Front.Main.MVC.States;
using Brarovo.Front.Model;
using Brarovo.Licensing.Core;

namespace Brarovo.Front.Main.MVC
{
	/// <summary>
	/// The main window's host: pages in its page host, popups as overlays in its popup layer, each
	/// popup modal in a nested dispatcher frame until it is closed.
	/// </summary>
	public sealed partial class ViewManager
	{
		private readonly Stack<IScreenState> backStack = new Stack<IScreenState>();
		private ContentControl pageHost;
		private Panel popupLayer;
		private IScreenState currentScreen;

		/// <summary>
		/// Called once by the main window before the first screen: pageHost shows the pages,
		/// popupLayer (laid over it, as large, with no background) the popups.
		/// </summary>
		public void Attach(ContentControl pageHost, Panel popupLayer)
		{
			this.pageHost = pageHost;
			this.popupLayer = popupLayer;
			pageHost.PreviewKeyDown += (sender, e) => (currentScreen as BaseState)?.HandleKeyPress(e);
		}

		public bool IsShuttingDown
		{
			get { return currentScreen is ShutdownScreenState; }
		}

		public bool NavigateTo(IScreenState state)
		{
			return Navigate(state, false);
		}

		/// <summary>
		/// Back to the screen before the current one; false when there is none (DisableGoBack
		/// forgets them) or it refuses.
		/// </summary>
		public bool GoBack()
		{
			if (backStack.Count == 0 || !Navigate(backStack.Peek(), true))
			{
				return false;
			}

			backStack.Pop();
			return true;
		}

		public void DisableGoBack()
		{
			backStack.Clear();
		}

		private bool Navigate(IScreenState state, bool navigatingBackward)
		{
			var oldState = currentScreen;
			if (!state.BeforeEnter(oldState, navigatingBackward))
			{
				return false;
			}

			if (oldState != null)
			{
				oldState.Exit(state);
				if (!navigatingBackward)
				{
					backStack.Push(oldState);
				}
			}

			currentScreen = state;
			state.Enter();
			state.AfterEnter();
			if (state is IViewState viewState && viewState.View != null)
			{
				ShowPageView(viewState.View);
			}
			state.NotifyScreenChanged();
			state.EnterFinished();
			return true;
		}

		public void ShowPageView(View view)
		{
			pageHost.Content = view;
		}

		public void ShowPopup(PopupState popup)
		{
			Show(popup);
		}

		public T ShowPopup<T>(PopupState<T> popup)
		{
			var result = Show(popup);
			return result.HasValue ? (T)result.Value : default(T);
		}

		/// <summary>
		/// The state's result for what its popup was closed with; nothing when it refuses to open.
		/// </summary>
		private Maybe<object> Show(PopupState state)
		{
			if (!state.BeforeEnter())
			{
				return new Maybe<object>();
			}

			var popup = new ModalPopup();
			try
			{
				ShowModal(popup, state.Enter(popup), state.HandleKeyPress);
			}
			finally
			{
				state.Exit();
			}
			return new Maybe<object>(state.GetResult(popup.Result));
		}

		private void ShowModal(ModalPopup popup, View view, Action<KeyEventArgs> handleKeyPress)
		{
			var overlay = new Grid { Background = new SolidColorBrush(Color.FromArgb(0x80, 0, 0, 0)) };
			overlay.Children.Add(new Border
			{
				Child = view,
				Background = SystemColors.WindowBrush,
				Padding = new Thickness(24),
				HorizontalAlignment = HorizontalAlignment.Center,
				VerticalAlignment = VerticalAlignment.Center
			});
			// The views' buttons close their popup by the Close command, its parameter the result.
			overlay.CommandBindings.Add(new CommandBinding(ApplicationCommands.Close, (sender, e) => popup.Close(e.Parameter)));
			overlay.PreviewKeyDown += (sender, e) => handleKeyPress(e);
			overlay.Loaded += (sender, e) => view.MoveFocus(new TraversalRequest(FocusNavigationDirection.First));
			KeyboardNavigation.SetTabNavigation(overlay, KeyboardNavigationMode.Cycle);

			popupLayer.Children.Add(overlay);
			// The buttons asked their Close command before they were in the overlay's tree.
			CommandManager.InvalidateRequerySuggested();
			try
			{
				popup.OnShown(view.DataContext);
				Dispatcher.PushFrame(popup.Frame);
			}
			finally
			{
				popupLayer.Children.Remove(overlay);
			}
		}

		public T ExecuteWithProgressBar<T>(Func<T> func, string text)
		{
			var work = Task.Run(func);
			ShowPopup(new ProgressPopupState(new ProgressModel(text), work));
			return work.GetAwaiter().GetResult();
		}

		public void ExecuteWithProgressBar(Action action, string text, IObservable<string> messages)
		{
			var model = new ProgressModel(text);
			// Subscribed before the work starts, so that none of its messages is missed.
			using (messages.ObserveOn(SynchronizationContext.Current).Subscribe(message => model.Message = message))
			{
				var work = Task.Run(action);
				ShowPopup(new ProgressPopupState(model, work));
				work.GetAwaiter().GetResult();
			}
		}

		public IDisposable TryGetLicenseConnection(bool showMessage, int[] moduleIds)
		{
			var connection = LicenseClient.TryConnect(moduleIds);
			if (connection == null && showMessage)
			{
				MessageBox.ShowError(CommonUILocalResources.LicenseRefused);
			}
			return connection;
		}

		/// <summary>
		/// Closing ends the popup's nested frame; the first close gives the result.
		/// </summary>
		private sealed class ModalPopup : IPopup
		{
			public DispatcherFrame Frame { get; } = new DispatcherFrame();

			public object Result { get; private set; }

			public event Action<object> Shown;

			public void Close(object result)
			{
				if (Frame.Continue)
				{
					Result = result;
					Frame.Continue = false;
				}
			}

			public void OnShown(object model)
			{
				Shown?.Invoke(model);
			}
		}
	}
}
