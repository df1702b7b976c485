/*
 * Shows modal chooser popups for picking one value of a given type. Each method gets a disposable
 * chooser model from ModelFactory and adds one item per candidate value, either every enum member
 * or a list from the caller. It preselects the item equal to the current value where one is given,
 * then passes the model and a localized or supplied title to ShowChooserPopup, whose Maybe result
 * is returned as is. The using block disposes the model once the popup returns or throws, so no
 * model outlives its call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Brarovo.CashServer.Services;
using Brarovo.CashServer.Services.Data;
using Brarovo.CashServer.Services.Extensions;
using Brarovo.Data;
using Brarovo.Data.ChequeSale;
using Brarovo.Framework;
using Brarovo.Framework.Common;
using Brarovo.Framework.Common.CardProcessor;
using Brarovo.Front.Controllers.Core.Interfaces;
using Brarovo.Front.Localization.Resources;
using Brarovo.Licensing.Core;

namespace Brarovo.Front.Main.MVC
{
	public sealed partial class ViewManager : DependencyObject, IViewManager
	{
		/// <summary>
		/// Создать комбобокс для выбора пола
		/// </summary>
		/// <param name="currentGender">текущий пол посетителя</param>
		public Maybe<Gender> ShowGenderSelectPopup(Gender currentGender)
		{
			// The model is built, filled and shown inside one using block, so it must not be kept
			// or reused after this method returns.
			using (var model = ModelFactory.GetChooser<Gender>())
			{
				// Enum.GetValues lists members sorted by underlying value, so that sets the item
				// order on screen.
				foreach (Gender gender in Enum.GetValues(typeof(Gender)).Cast<Gender>())
				{
					// Each item stores the enum value itself, and its visible caption comes from
					// ConvertToString.
					model.AddItem(gender, null, true, gender.ConvertToString());
				}

				// SingleOrDefault leaves SelectedItem null when no item holds the current value,
				// and throws if more than one item matches.
				model.SelectedItem = model.Items.SingleOrDefault(item => item.Object == currentGender);
				return ShowChooserPopup(model, OrderScreenLocalResources.GenderSelectionPopupTitle);
			}
		}

		/// <summary>
		/// Создать комбобокс для выбора типа корректировки
		/// </summary>
		/// <param name="currentType">текущий тип корректировки</param>
		public Maybe<CorrectionReason> ShowCorrectionChequeTypeSelectPopup(CorrectionReason currentType)
		{
			using (var model = ModelFactory.GetChooser<CorrectionReason>())
			{
				foreach (CorrectionReason correctionReasonType in Enum.GetValues(typeof(CorrectionReason)).Cast<CorrectionReason>())
				{
					model.AddItem(correctionReasonType, null, true, correctionReasonType.ConvertToString());
				}

				// Same preselection rule as the gender popup: no match means nothing is
				// preselected.
				model.SelectedItem = model.Items.SingleOrDefault(item => item.Object == currentType);
				return ShowChooserPopup(model, CashPageLocalResources.CorrectionChequeTypeSelectionPopupTitle);
			}
		}

		/// <summary>
		/// Создать комбобокс для типа операции
		/// </summary>
		/// <param name="currentOperation">текущий тип операции</param>
		public Maybe<CorrectionDocumentType> ShowCorrectionChequeOperationSelectPopup(CorrectionDocumentType currentOperation, params CorrectionDocumentType[] options)
		{
			using (var model = ModelFactory.GetChooser<CorrectionDocumentType>())
			{
				// Because options is a params array, a call without extra arguments passes an
				// empty array, and every CorrectionDocumentType member is listed. For example,
				// passing two values shows just those two, in the order given.
				IEnumerable<CorrectionDocumentType> operationsToDisplay = options.Any() ? options : Enum.GetValues(typeof(CorrectionDocumentType)).Cast<CorrectionDocumentType>();
				
				foreach (CorrectionDocumentType operation in operationsToDisplay)
				{
					model.AddItem(operation, null, true, operation.ConvertToString());
				}

				// If currentOperation is not among the displayed options, the chooser opens with
				// nothing selected.
				model.SelectedItem = model.Items.SingleOrDefault(item => item.Object == currentOperation);
				return ShowChooserPopup(model, CashPageLocalResources.CorrectionChequeOperationSelectionPopupTitle);
			}
		}

		/// <summary>
		/// Создать комбобокс для типа передачи
		/// </summary>
		/// <param name="currentTransferType">текущий тип передачи</param>
		public Maybe<ChequeTransferType> ShowCorrectionChequeTransferTypeSelectPopup(ChequeTransferType currentTransferType)
		{
			using (var model = ModelFactory.GetChooser<ChequeTransferType>())
			{
				foreach (ChequeTransferType chequeTransferType in Enum.GetValues(typeof(ChequeTransferType)).Cast<ChequeTransferType>())
				{
					model.AddItem(chequeTransferType, null, true, chequeTransferType.ConvertToString());
				}

				model.SelectedItem = model.Items.SingleOrDefault(item => item.Object == currentTransferType);
				return ShowChooserPopup(model, CashPageLocalResources.CorrectionChequeTransferTypeSelectionPopupTitle);
			}
		}

		/// <summary>
		/// Создать комбобокс для выбора ставки НДС
		/// </summary>
		/// <param name="currentTaxRate">текущая ставка НДС</param>
		/// <param name="taxRates">возможные ставки НДС</param>
		public Maybe<CorrectionChequeTaxRate> ShowCorrectionChequeTaxRateSelectPopup(
			CorrectionChequeTaxRate currentTaxRate,
			IEnumerable<CorrectionChequeTaxRate> taxRates)
		{
			// The check runs before a model is requested, so a null list fails without creating or
			// disposing a chooser.
			if (taxRates == null)
			{
				throw new ArgumentNullException("taxRates");
			}

			using (var model = ModelFactory.GetChooser<CorrectionChequeTaxRate>())
			{
				// Items keep the order of the caller's sequence, and an empty sequence yields a
				// popup with no items.
				foreach (CorrectionChequeTaxRate taxRate in taxRates)
				{
					model.AddItem(taxRate, null, true, taxRate.ConvertToString());
				}

				// A current rate missing from taxRates leaves nothing preselected.
				model.SelectedItem = model.Items.SingleOrDefault(item => item.Object == currentTaxRate);
				return ShowChooserPopup(model, CashPageLocalResources.CorrectionChequeTaxRateSelectionPopupTitle);
			}
		}

		/// <summary>
		/// Создать комбобокс для выбора способа оплаты
		/// </summary>
		/// <param name="currentPaymentType">текущий способ оплаты</param>
		public Maybe<CorrectionChequePaymentType> ShowCorrectionChequePaymentTypeSelectPopup(CorrectionChequePaymentType currentPaymentType)
		{
			using (var model = ModelFactory.GetChooser<CorrectionChequePaymentType>())
			{
				foreach (CorrectionChequePaymentType paymentType in Enum.GetValues(typeof(CorrectionChequePaymentType)).Cast<CorrectionChequePaymentType>())
				{
					model.AddItem(paymentType, null, true, paymentType.ConvertToString());
				}

				model.SelectedItem = model.Items.SingleOrDefault(item => item.Object == currentPaymentType);
				return ShowChooserPopup(model, CashPageLocalResources.CorrectionChequePaymentTypeSelectionPopupTitle);
			}
		}

		/// <summary>
		/// Создать комбобокс для выбора системы налогооблажения
		/// </summary>
		/// <param name="currentTaxSystemType">текущая система налогооблажения</param>
		public Maybe<CorrectionChequeTaxSystemType> ShowCorrectionChequeTaxSystemTypeSelectPopup(CorrectionChequeTaxSystemType currentTaxSystemType)
		{
			using (var model = ModelFactory.GetChooser<CorrectionChequeTaxSystemType>())
			{
				// The tax system chooser lays its items out in two columns. Only this popup, the
				// reader device popup and the language popup set a column count; the others keep
				// the model's default.
				model.ColumnsCount = 2;
				foreach (CorrectionChequeTaxSystemType taxSystemType in Enum.GetValues(typeof(CorrectionChequeTaxSystemType)).Cast<CorrectionChequeTaxSystemType>())
				{
					model.AddItem(taxSystemType, null, true, taxSystemType.ConvertToString());
				}

				model.SelectedItem = model.Items.SingleOrDefault(item => item.Object == currentTaxSystemType);
				return ShowChooserPopup(model, CashPageLocalResources.CorrectionChequePaymentTaxSystemTypeSelectionPopupTitle);
			}
		}

		/// <summary>
		/// Создать комбобокс для выбора типа устройства чтения кредитных карт
		/// </summary>
		/// <param name="availableTypes">доступные типы</param>
		/// <param name="currentReaderDeviceType">текущий тип устройства чтения кредитных карт</param>
		public Maybe<ReaderDeviceType> ShowReaderDeviceTypeSelectPopup(IEnumerable<ReaderDeviceType> availableTypes, ReaderDeviceType currentReaderDeviceType)
		{
			using (var model = ModelFactory.GetChooser<ReaderDeviceType>())
			{
				model.ColumnsCount = 2;
				// Only the caller-supplied types are offered, not every ReaderDeviceType member,
				// and they keep the caller's order.
				foreach (ReaderDeviceType readerDeviceType in availableTypes)
				{
					model.AddItem(readerDeviceType, null, true, readerDeviceType.ConvertToString());
				}

				// When currentReaderDeviceType is absent from availableTypes, SelectedItem ends up
				// null.
				model.SelectedItem = model.Items.SingleOrDefault(item => item.Object == currentReaderDeviceType);
				return ShowChooserPopup(model, ReaderDevicesSettingsLocalResources.ReaderDeviceTypeSelectPopupTitle);
			}
		}

		/// <summary>
		/// Создать комбобокс для выбора языка
		/// </summary>
		/// <param name="availableTypes">доступные типы</param>
		/// <param name="title">Заголовок</param>
		public Maybe<BrarovoLocale> ShowLangSelectPopup(IEnumerable<BrarovoLocale> availableTypes, string title)
		{
			using (var model = ModelFactory.GetChooser<BrarovoLocale>())
			{
				// Languages are laid out in four columns, more than any other chooser here.
				model.ColumnsCount = 4;

				// Unlike the enum-based popups, the caption is the locale's Name property rather
				// than ConvertToString.
				foreach (var locale in availableTypes)
				{
					// Each item stores the locale object itself, so the chosen BrarovoLocale
					// comes back unchanged.
					model.AddItem(locale, null, true, locale.Name);
				}
				// No SelectedItem is assigned before showing, so this method sets no preselection
				// and the popup keeps whatever the model has by default; the title comes from the
				// caller.
				return ShowChooserPopup(model, title);
			}
		}
	}
}
