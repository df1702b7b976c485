/*
 * Bundles one settings step's view, model and controller. View and model are read-only dependency
 * properties written once in the constructor, so bindings can observe them but outside code cannot
 * replace them. The controller is tied to this state's disposal and receives the step's enter and
 * leave notifications.
 */
using System.Windows;

using Brarovo.Front.Common.Ui.MvcFramework;
using Brarovo.Front.Common.Ui.MvcFramework.ModelInterfaces.Settings;
using Brarovo.Front.Controllers.Interfaces.Settings;

namespace Brarovo.Front.Main.Settings {
	/// <summary>
	/// Состояние шага.
	/// </summary>
	public sealed class SettingsStepState : DisposableModelBase<SettingsStepState>, ISettingsStepState {
		public View View {
			get => (View)GetValue(ViewProperty);
			private set => SetValue(ViewPropertyKey, value);
		}

		public ISettingsStepModelBase Model {
			get => (ISettingsStepModelBase)GetValue(ModelProperty);
			private set => SetValue(ModelPropertyKey, value);
		}

		/// <summary>
		/// The keys stay private, so only the private setters can write the values, while the
		/// public DependencyProperty fields give read access for bindings.
		/// </summary>
		private static readonly DependencyPropertyKey ViewPropertyKey
			= RegisterReadOnly((SettingsStepState m) => m.View);

		public static readonly DependencyProperty ViewProperty = ViewPropertyKey.DependencyProperty;

		private static readonly DependencyPropertyKey ModelPropertyKey
			= RegisterReadOnly((SettingsStepState m) => m.Model);

		public static readonly DependencyProperty ModelProperty = ModelPropertyKey.DependencyProperty;

		private readonly IStepController controller;

		public SettingsStepState(IStepController controller, ISettingsStepModelBase model, View view) {
			View = view;
			Model = model;
			// AddDisposable hands back the controller, which is then disposed with this state;
			// view and model are not registered for disposal.
			this.controller = AddDisposable(controller);
		}

		public void OnEnterStep() {
			controller.OnEnterStep();
		}

		public void OnLeaveStep() {
			controller.OnLeaveStep();
		}
	}
}
