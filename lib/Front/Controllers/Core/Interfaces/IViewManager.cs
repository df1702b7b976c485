using System;
using System.Collections.Generic;
using Brarovo.CashServer.Services.Data.ReportSettings;
using Brarovo.Data;
using Brarovo.Data.ChequeSale;
using Brarovo.Framework;
using Brarovo.Framework.Common;
using Brarovo.Framework.Common.CardProcessor;
using Brarovo.Front.Common.MVCFramework;
using Brarovo.Front.Main.MVC.States;

namespace Brarovo.Front.Controllers.Core.Interfaces
{
    /// <summary>
    /// The main window's screens and popups.
    /// </summary>
    public interface IViewManager : IViewManagerBase, IViewManagerForApi
    {
        /// <summary>
        /// True while the program shuts down (the shutdown screen is shown).
        /// </summary>
        bool IsShuttingDown { get; }

        /// <summary>
        /// Goes to the screen unless its BeforeEnter refuses; false when it does.
        /// </summary>
        bool NavigateTo(IScreenState state);

        /// <summary>
        /// Keeps the user from going back from the current screen to the one before it.
        /// </summary>
        void DisableGoBack();

        /// <summary>
        /// Back to the screen before the current one; false when there is none (DisableGoBack
        /// forgets them) or it refuses.
        /// </summary>
        bool GoBack();

        /// <summary>
        /// Shows a page's view as the main window's content.
        /// </summary>
        void ShowPageView(View view);

        /// <summary>
        /// Shows the popup until it is closed; does nothing when its BeforeEnter refuses.
        /// </summary>
        void ShowPopup(PopupState popup);

        /// <summary>
        /// The popup's converted result; the type's default when its BeforeEnter refuses.
        /// </summary>
        T ShowPopup<T>(PopupState<T> popup);

        /// <summary>
        /// A connection to the licence server for the modules; null when the licence refuses,
        /// which the user is told of when showMessage is set.
        /// </summary>
        IDisposable TryGetLicenseConnection(bool showMessage, int[] moduleIds);

        /// <summary>
        /// Shows the employee attendance report's settings dialog; gives the new settings, or null
        /// when it was cancelled.
        /// </summary>
        EmployeeAttendanceReportSettings ShowEmployeeAttendancesReportSettings(EmployeeAttendanceReportSettings settings, string reportName, bool canSelectPeriod, bool canCancelSettings);

        Maybe<Gender> ShowGenderSelectPopup(Gender currentGender);

        Maybe<CorrectionReason> ShowCorrectionChequeTypeSelectPopup(CorrectionReason currentType);

        Maybe<CorrectionDocumentType> ShowCorrectionChequeOperationSelectPopup(CorrectionDocumentType currentOperation, params CorrectionDocumentType[] options);

        Maybe<ChequeTransferType> ShowCorrectionChequeTransferTypeSelectPopup(ChequeTransferType currentTransferType);

        Maybe<CorrectionChequeTaxRate> ShowCorrectionChequeTaxRateSelectPopup(CorrectionChequeTaxRate currentTaxRate, IEnumerable<CorrectionChequeTaxRate> taxRates);

        Maybe<CorrectionChequePaymentType> ShowCorrectionChequePaymentTypeSelectPopup(CorrectionChequePaymentType currentPaymentType);

        Maybe<CorrectionChequeTaxSystemType> ShowCorrectionChequeTaxSystemTypeSelectPopup(CorrectionChequeTaxSystemType currentTaxSystemType);

        Maybe<ReaderDeviceType> ShowReaderDeviceTypeSelectPopup(IEnumerable<ReaderDeviceType> availableTypes, ReaderDeviceType currentReaderDeviceType);

        Maybe<BrarovoLocale> ShowLangSelectPopup(IEnumerable<BrarovoLocale> availableTypes, string title);
    }
}
