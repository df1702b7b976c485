using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Serialization;
using Brarovo.CashServer.Data;

namespace Brarovo.CashServer.Configs
{
    /// <summary>
    /// The terminal's settings, kept as XML in HomePathHelper.ConfigFile.
    /// </summary>
    public class SerializableConfig
    {
        [XmlIgnore]
        public CultureInfo LocalizationCultureInfo { get; set; } = CultureInfo.GetCultureInfo("ru-RU");

        // XmlSerializer cannot make a CultureInfo, so the XML holds the culture's name.
        [XmlElement("LocalizationCulture")]
        public string LocalizationCultureName
        {
            get => LocalizationCultureInfo.Name;
            set => LocalizationCultureInfo = CultureInfo.GetCultureInfo(value);
        }

        /// <summary>
        /// In MB.
        /// </summary>
        public long MinimumFreeDiskSpaceError { get; set; } = 100;

        public bool EnableExperimentalInternalApi { get; set; }

        public bool EnableExperimentalExternalApi { get; set; }

        public CashServerConfig CashServerConfig { get; set; } = new CashServerConfig();

        /// <summary>
        /// After this many seconds without input the user is logged out; 0 keeps them logged in.
        /// </summary>
        public int LogoutIdleSeconds { get; set; }

        public bool DebugMode { get; set; }

        public CashServerDebugConfig CashServerDebugConfig { get; set; } = new CashServerDebugConfig();

        /// <summary>
        /// Set at start from the command line: the main window starts hidden.
        /// </summary>
        [XmlIgnore]
        public bool HideWindowOnStart { get; set; }

        public KitchenSettings KitchenSettings { get; set; } = new KitchenSettings();

        public CashServerRoutine Routine { get; set; } = CashServerRoutine.TableManagement;

        public ConfigInstance<CafeSetup> CafeSetup { get; set; } = new ConfigInstance<CafeSetup>();

        public DeliverySettings DeliverySettings { get; set; } = new DeliverySettings();

        public FrontCorporatedProperties CorporatedProperties { get; set; } = new FrontCorporatedProperties();

        public bool CanSelectPeriodInServerReports { get; set; }

        /// <summary>
        /// Guest bills are printed on the default cash register as well.
        /// </summary>
        public bool PrintBillsOnCashRegister { get; set; }

        public Guid? DefaultCashRegisterId { get; set; }

        public Guid? ReportPrinterId { get; set; }

        /// <summary>
        /// This terminal's own bill printer, used instead of the section's where the caller allows it.
        /// </summary>
        public Guid? BillPrinterId { get; set; }

        /// <summary>
        /// The section whose printers print the documents made on this terminal.
        /// </summary>
        public Guid? DocumentSectionId { get; set; }

        public Guid? FastFoodSectionId { get; set; }

        /// <summary>
        /// Custom report templates; a report with none is printed from its built-in markup.
        /// </summary>
        public List<StiReportTemplate> StiReportTemplates { get; set; } = new List<StiReportTemplate>();

        /// <summary>
        /// Stickers made from custom templates are kept as files as well.
        /// </summary>
        public bool SaveStiStickersToFile { get; set; }

        public CardReaderConfig CardReaderConfig { get; set; } = new CardReaderConfig();

        /// <summary>
        /// The payment type the unpaid sum of an order is paid by before its payment screen opens;
        /// none when not set.
        /// </summary>
        public Guid? AutomaticPaymentTypeId { get; set; }
    }
}
