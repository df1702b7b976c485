/*
 * Builds a full cash-session report out of six template sub-reports, each printed as its own
 * chapter. Calculate refills the chapter list, gives each child this report's register and
 * settings, and calculates it. GetBodyMarkup then joins the children's bodies under chapter
 * headings and appends the session's recalculation markup, so Calculate must run first. The
 * default constructor resolves the session lazily from CashRegister. The session constructor pins
 * both the session and its register, blocks both setters, and leaves the creation time and user
 * out of the header.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

using Brarovo.CashServer.Reports;
using Brarovo.CashServer.Services;
using Brarovo.CashServer.Services.Data;
using Brarovo.CashServer.Services.Data.Orders;
using Brarovo.CashServer.Services.Data.Reports;
using Brarovo.Data;
using Brarovo.Framework.Common;
using Brarovo.Front.Localization.Resources;
using Brarovo.Front.PrintTemplates.Reports;
using Brarovo.Framework.Common.Currency;
using Brarovo.Framework.Common.Print.Tags.Xml;
using Brarovo.Front.PrintTemplates;
using Brarovo.Framework.Data;
using Brarovo.CashServer.Services.Data.ReportSettings.Interfaces;
using Brarovo.Common.Extensions;

namespace Brarovo.Front.Main.Reports
{
    sealed internal class CafeSessionFullReport : Report
    {
        /// <summary>
        /// Set only by the session constructor; when set, it overrides base.CashRegister and makes
        /// the CashRegister setter throw.
        /// </summary>
        private readonly ICashRegister fixedCashRegister;
        private readonly ICafeSession fixedCafeSession;

        /// <summary>
        /// A lazily filled cache of the session for the current register. The CashRegister setter
        /// clears it.
        /// </summary>
        private ICafeSession cafeSession;

        private readonly SalesByPaymentTypeSessionReport salesByPaymentReport = new SalesByPaymentTypeSessionReport();
        private readonly CafeSessionSummaryReport cafeSessionSummaryReport = new CafeSessionSummaryReport();
        private readonly ProblemOperationsReport problemOpsReport = new ProblemOperationsReport();
        private readonly SessionDiscountReport sessionDiscountReport = new SessionDiscountReport();
        private readonly SessionSalesReport sessionDishSalesReport = new SessionSalesReport();
        private readonly PayInOutReport payInOutReport = new PayInOutReport();

        /// <summary>
        /// Holds the chapters, in print order, from the last Calculate call. It is empty before the
        /// first call.
        /// </summary>
        private readonly List<ReportWithTemplate> activeReports = new List<ReportWithTemplate>();

        public CafeSessionFullReport()
        {
        }

        public CafeSessionFullReport(ICafeSession cafeSession)
        {
            fixedCafeSession = cafeSession;
            fixedCashRegister = cafeSession.CashRegister;
        }

        #region Report members

        public override string Id => ReportSource.CAFE_SESSION_FULL_REPORT._Value;

        public override string Name
        {
            get
            {
                return ReportLocalResources.CafeSessionFullReportName;
            }
        }

        public override string Category
        {
            get
            {
                return ReportCategories.CashRegister;
            }
        }

        public override ReportRequirements Requirements
        {
            get
            {
                return ReportRequirements.RequiresSession;
            }
        }

        public override ReportType Type
        {
            get
            {
                return ReportType.CashSession;
            }
        }

        private ICafeSession CafeSession
        {
            // Resolution order is the fixed session, then the cache, then a lookup by CashRegister
            // whose result is stored in the cache.
            get { return fixedCafeSession ?? cafeSession ?? (cafeSession = Services.CafeSessions[CashRegister]); }
            set
            {
                // A fixed session can never be replaced, not even with null.
                if (fixedCafeSession != null)
                    throw new InvalidOperationException("Report was created with fixed CafeSession");
                cafeSession = value;
            }
        }

        private bool IsBackOfficeEdition
        {
            get
            {
                // True only for instances built with the session constructor. The header uses it
                // to omit the creation timestamp and user.
                return fixedCafeSession != null;
            }
        }

        public override ICashRegister CashRegister
        {
            get { return fixedCashRegister ?? base.CashRegister; }
            set
            {
                if (fixedCashRegister != null)
                    throw new InvalidOperationException("Report was created with fixed CashRegister");
                base.CashRegister = value;
                // Clearing the cache makes the next CafeSession read look up the session of the
                // new register.
                CafeSession = null;
            }
        }

        public override void Calculate()
        {
            base.Calculate();
            // Clearing first keeps repeated calculations from adding every chapter twice.
            activeReports.Clear();



            // The order of this array is the order of the chapters in the printed body.
            activeReports.AddRange(new ReportWithTemplate[]
            {
                salesByPaymentReport,
                payInOutReport,
                problemOpsReport,
                sessionDishSalesReport,
                sessionDiscountReport,
                cafeSessionSummaryReport,
            });

            // A single base model is built for this report. Each child gets a model derived from
            // it with that child's own settings through WithSettingsOf.
            var coldModel = new RazorReportTemplateModel(this, null);

            foreach (var report in activeReports)
            {
                // The register is assigned before LoadSettings and Calculate, so both steps work
                // against this report's register.
                report.CashRegister = CashRegister;
                report.LoadSettings();

                var rwt = report.AsIReportWithTemplate();

                var model = coldModel.WithSettingsOf(report, true);
                rwt.Calculate(model);
            }
        }

        public override object GetBodyMarkup()
        {
            // Each chapter becomes a page break, a line, a page break, the centred ChapterName,
            // the child's body, and a closing page break. After the six chapter arrays comes the
            // recalculation markup of the current session.
            var result = activeReports.Select(report => new object[]
            {
                new Np(),
                new Line(),
                new Np(),
                new Center(report.ChapterName),
                report.GetBodyMarkup(),
                new Np()
            }).ContinueWith((object[])ReportsHelper.GetRecalculatesMarkup(CafeSession));

            return result;
        }

        protected override IEnumerable<XElement> GetHeaderMarkup()
        {
            var terminalGroupName = ServiceFactory.Instance.Config.Group.Current.Name;
            // With a register, the name combines its number and the terminal group name. Without
            // one, it uses the local terminal's friendly name and the group name.
            var terminalName = CashRegister != null
                ? string.Format(ReportLocalResources.TerminalNumberNamePattern, CashRegister.Number, terminalGroupName)
                : string.Format(ReportLocalResources.TerminalNamePattern, Services.LocalDevices.LocalTerminal.FriendlyName, terminalGroupName);

            foreach (var xElement in GetCustomHeader())
            {
                yield return xElement;
            }
            yield return new Np();
            yield return new Center(Name);
            yield return new Np();
            yield return new Pair(ReportLocalResources.HeadTerminal, terminalName, true);

            var session = CheckAndGetCafeSession();

            yield return new Pair(ReportLocalResources.HeadCashRegisterShift, session.Number.ToString());
            yield return new Pair(ReportLocalResources.HeadCashRegisterShiftOpened, session.OpenDate.FormatLongDateTime());
            yield return new Pair(ReportLocalResources.HeadCashRegisterShiftOpenedByResponsibleManager, session.ResponsibleManager.Name, true);

            // Printed only for reports not built from a fixed session.
            if (!IsBackOfficeEdition)
            {
                yield return new Pair(ReportLocalResources.ReportCreatedTimestampName, CurrentDateTime.FormatLongDateTime());
                yield return new Pair(ReportLocalResources.ReportCreatedByEmployeeName, CurrentUserName, true);
            }

            yield return new Np();
        }

        protected override IEnumerable<XElement> GetFooterMarkup()
        {
            // The currency name, in the prepositional case, is inserted into the footer format
            // string.
            var currencyName = CurrencyHelper.GetCurrencyNameType(CurrencyHelper.Case.Prepositional);

            yield return new Np();
            yield return new Left(string.Format(ReportLocalResources.CafeSessionFullReportFooterFormat, currencyName));
            yield return new Np();
        }

        #endregion
    }
}
