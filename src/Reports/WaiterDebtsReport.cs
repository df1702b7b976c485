/*
 * Waiter debts report that prints through a template, needs an active session and offers a
 * settings dialog. Its settings start from the parameter pages of the default report for this
 * source, wrapped in CustomReportSettings. Setting CashRegister refreshes those settings from that
 * register's cafe session. ShowSettingsDialog then lets the user edit them through the view
 * manager.
 */
using System.Linq;
using JetBrains.Annotations;
using Brarovo.CashServer.Reports;
using Brarovo.CashServer.Services;
using Brarovo.CashServer.Services.Data;
using Brarovo.CashServer.Services.Data.Reports;
using Brarovo.CashServer.Services.Data.ReportSettings.CustomReports;
using Brarovo.CashServer.Services.Data.ReportSettings.Interfaces;
using Brarovo.CashServer.Services.Extensions;
using Brarovo.Common.Extensions;
using Brarovo.Data;
using Brarovo.Front.Controllers.Core;
using Brarovo.Front.Localization;
using Brarovo.Front.Localization.Resources;
using Brarovo.Front.PrintTemplates.Reports;
using Brarovo.Front.PrintTemplates.Reports.DefaultSources.WaiterDebtsReport;

namespace Brarovo.Front.Main.Reports
{
	/// <summary>
	/// Печать долгов официанта.
	/// </summary>
	internal sealed class WaiterDebtsReport : ReportWithTemplate
	{
		private CustomReportSettings settings;
		public WaiterDebtsReport()
		{
			// Each page of the default report becomes a ReportParametersPage, and the list is
			// wrapped read-only before being handed to the settings.
			settings = new CustomReportSettings(DefaultReports.GetReportFor(ReportSource.WAITER_DEBTS_REPORT).GetPagesNullSafe()
													.Select(page => new Brarovo.CashServer.Services.Data.Reports.ReportParametersPage(page)).ToList().AsReadOnly());
		}

		#region Implementation of IReport

		public override string Id
		{
			get { return ReportSource.WAITER_DEBTS_REPORT._Value; }
		}

		public override string Name
		{
			get { return ReportLocalResources.WaiterDebtsReportName; }
		}

		public override string Category
		{
			get { return ReportCategories.Special; }
		}

		public override ReportRequirements Requirements
		{
			get { return ReportRequirements.NeedActiveSession; }
		}

		#endregion

		#region Needed for: IReportHasSettings

		[CanBeNull]
		private ICashRegister cashRegister;

		public override ICashRegister CashRegister
		{
			get { return cashRegister; }
			set
			{
				cashRegister = value;
				// Every assignment updates session-dependent parameter values, using the cafe
				// session that CafeSessions returns for the new register.
				settings.UpdatePropertyValuesOnCafeSessionChanged(ServiceFactory.Instance.CafeSessions[cashRegister]);
			}
		}

		public override bool HasSettingsDialog
		{
			get { return true; }
		}

		public override IReportSettings Settings
		{
			get { return settings; }
			// Throws InvalidCastException if given settings of any IReportSettings type other than
			// CustomReportSettings.
			set { settings = (CustomReportSettings)value; }
		}

		public override bool ShowSettingsDialog(bool canCancelSettings = true)
		{
			// The dialog's result is returned unchanged; canCancelSettings is passed through and
			// the last argument is always true.
			return Controller.ViewManager.ShowCustomReportSettings(settings, Name, canCancelSettings, true);
		}

		#endregion

		protected override string Template
		{
			get
			{
				return Templates.WaiterDebtsReport;
			}
		}
	}
}
