using System;
using System.Collections.Generic;
using System.Xml.Linq;
using log4net;
using Brarovo.CashServer.Data;
using Brarovo.CashServer.Services;
using Brarovo.CashServer.Services.Data;
using Brarovo.CashServer.Services.Data.ReportSettings.Interfaces;
using Brarovo.CashServer.Services.Data.Reports;
using Brarovo.Framework.Common;
using Brarovo.Framework.Common.Print.Tags.Xml;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces;
using Brarovo.Front.Localization.Resources;
using Brarovo.Front.Model;
using Brarovo.Front.Views.Cheques;
using Pair = Brarovo.Framework.Common.Print.Tags.Xml.Pair;

namespace Brarovo.CashServer.Reports
{
    /// <summary>
    /// A report the terminal prints: Calculate gathers its data, then GetMarkup lays it out as
    /// header, body and footer.
    /// </summary>
    public abstract class Report
    {
        protected static IServiceFactory Services
        {
            get { return ServiceFactory.Instance; }
        }

        protected static IModelFactory ModelFactory
        {
            get { return ModelFactoryBase.Instance; }
        }

        protected ILog Log
        {
            get { return LogFactory.Instance.GetLogger(GetType()); }
        }

        public abstract string Id { get; }

        public abstract string Name { get; }

        public abstract string Category { get; }

        public virtual ReportRequirements Requirements
        {
            get { return ReportRequirements.None; }
        }

        public virtual bool HasSettingsDialog
        {
            get { return false; }
        }

        /// <summary>
        /// Null for a report without settings.
        /// </summary>
        public virtual IReportSettings Settings { get; set; }

        /// <summary>
        /// The cash register the report is made for; null for one made for none.
        /// </summary>
        public virtual ICashRegister CashRegister { get; set; }

        /// <summary>
        /// When the report was last calculated.
        /// </summary>
        protected DateTime CurrentDateTime { get; private set; }

        protected string CurrentUserName
        {
            get { return Services.Users.ActiveSession?.User.Name ?? string.Empty; }
        }

        public virtual void Calculate()
        {
            CurrentDateTime = DateTime.Now;
        }

        /// <summary>
        /// False when the dialog was cancelled; a report without a dialog has nothing to ask.
        /// </summary>
        public virtual bool ShowSettingsDialog(bool canCancelSettings = true)
        {
            return true;
        }

        public XElement GetMarkup()
        {
            var body = GetBodyMarkup();
            // A body that is a document of its own, such as the notice that the report's data could
            // not be had, is printed alone.
            if (body is Doc document)
                return document;
            return new Doc(GetHeaderMarkup(), body, GetFooterMarkup());
        }

        public abstract object GetBodyMarkup();

        protected virtual IEnumerable<XElement> GetHeaderMarkup()
        {
            yield return new Center(FrontCorporatedProperties.Instance.CompanyName);
            yield return new Np();
            yield return new Center(Name);
            yield return new Np();
            if (CashRegister != null)
                yield return new Pair(ReportLocalResources.HeadCashRegister, CashRegister.Number.ToString());
            yield return new Pair(ReportLocalResources.ReportCreatedTimestampName, CurrentDateTime.ToString(ChequeTemplates.TimeFormat));
            yield return new Pair(ReportLocalResources.ReportCreatedByEmployeeName, CurrentUserName);
            yield return new Np();
        }

        protected virtual IEnumerable<XElement> GetFooterMarkup()
        {
            yield return new Np();
            yield return new Line();
        }
    }
}
