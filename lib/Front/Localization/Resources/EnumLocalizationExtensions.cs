/*
 * Turns enum values into text for the user by reading a resource string from one of three resource
 * managers. Each ConvertToString overload picks the resource set for its enum type and hands the
 * value to GetText, which builds the resource key from the enum's type name and the value.
 */
using System;
using System.Resources;
using Brarovo.Data;
using Brarovo.Data.ChequeSale;
using Brarovo.Framework.Common.CardProcessor;

namespace Brarovo.Front.Localization.Resources
{
    /// <summary>
    /// The enums' texts for the user: each value's text is the resource named Enum_Value.
    /// </summary>
    public static class EnumLocalizationExtensions
    {
        public static string ConvertToString(this Gender value)
        {
            return GetText(OrderScreenLocalResources.ResourceManager, value);
        }

        public static string ConvertToString(this CorrectionReason value)
        {
            return GetText(CashPageLocalResources.ResourceManager, value);
        }

        public static string ConvertToString(this CorrectionDocumentType value)
        {
            return GetText(CashPageLocalResources.ResourceManager, value);
        }

        public static string ConvertToString(this ChequeTransferType value)
        {
            return GetText(CashPageLocalResources.ResourceManager, value);
        }

        public static string ConvertToString(this CorrectionChequeTaxRate value)
        {
            return GetText(CashPageLocalResources.ResourceManager, value);
        }

        public static string ConvertToString(this CorrectionChequePaymentType value)
        {
            return GetText(CashPageLocalResources.ResourceManager, value);
        }

        public static string ConvertToString(this CorrectionChequeTaxSystemType value)
        {
            return GetText(CashPageLocalResources.ResourceManager, value);
        }

        public static string ConvertToString(this ReaderDeviceType value)
        {
            return GetText(ReaderDevicesSettingsLocalResources.ResourceManager, value);
        }

        private static string GetText(ResourceManager resources, Enum value)
        {
            // For a Gender value named X the key is Gender_X. A value with no named member gives
            // its digits, as in Gender_7. ResourceManager.GetString returns null when no resource
            // has the key, so the caller gets null rather than an exception.
            return resources.GetString(value.GetType().Name + "_" + value);
        }
    }
}
