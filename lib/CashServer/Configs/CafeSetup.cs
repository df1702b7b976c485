namespace Brarovo.CashServer.Configs
{
    public class CafeSetup
    {
        public bool ShouldPrintServiceChequeOnOrderChangeTableOrItems { get; set; }

        public InputRequisitesType InputRequisitesType { get; set; }
    }

    /// <summary>
    /// Whose details a VAT invoice is filled in with.
    /// </summary>
    public enum InputRequisitesType
    {
        FILL_ON_ORGANIZATION_DETAILS,
        FILL_ON_ORGANIZATION_AND_GUEST_DETAILS
    }
}
