/*
 * This part of ViewManager acts as its own IMessageBox and opens the chooser and
 * attendance-settings popups. Each method builds a model, wraps it in a popup state and passes it
 * to Show or ShowPopup in ViewManager.Host. Those block in a nested dispatcher frame until the
 * popup closes and then return the state's converted result.
 */
using Brarovo.CashServer.Services.Data.ReportSettings;
using Brarovo.Framework.Common;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces;
using Brarovo.Front.Controllers.Core.Interfaces;
using Brarovo.Front.Localization.Resources;
using Brarovo.Front.Main.MVC.States;
using Brarovo.Front.Model;

namespace Brarovo.Front.Main.MVC
{
	public sealed partial class ViewManager : IMessageBox
	{
		private static IModelFactory ModelFactory
		{
			get { return ModelFactoryBase.Instance; }
		}

		public IMessageBox MessageBox
		{
			get { return this; }
		}

		void IMessageBox.ShowError(string text)
		{
			// Errors and warnings are shown without Cancel, and their result is dropped.
			ShowMessage(CommonLocalResources.Error, text, false);
		}

		void IMessageBox.ShowWarning(string text)
		{
			ShowMessage(CommonUILocalResources.Warning, text, false);
		}

		bool IMessageBox.ShowOkCancel(string text, string caption)
		{
			return ShowMessage(caption, text, true);
		}

		/// <summary>
		/// True when the box was confirmed.
		/// </summary>
		private bool ShowMessage(string caption, string text, bool canCancel)
		{
			var model = new MessageBoxModel<bool>(caption, text, false, canCancel, true);
			// Any result other than the boolean true reads as not confirmed, so closing with false
			// or null gives false.
			return Show(new MessageBoxPopupState(model)).Value is true;
		}

		private Maybe<T> ShowChooserPopup<T>(IChooserModel<T> model, string title)
		{
			// The title is written onto the model the caller passed, before the popup shows it.
			model.Title = title;
			return ShowPopup(new ChooserPopupState<T>(model));
		}

		public EmployeeAttendanceReportSettings ShowEmployeeAttendancesReportSettings(EmployeeAttendanceReportSettings settings, string reportName, bool canSelectPeriod, bool canCancelSettings)
		{
			var model = new EmployeeAttendanceReportSettingsModel(settings, reportName, canSelectPeriod, canCancelSettings);
			return ShowPopup(new EmployeeAttendanceReportSettingsState(model));
		}
	}
}
