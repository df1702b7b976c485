namespace Brarovo.Data.ChequeSale
{
    /// <summary>
    /// Why a correction cheque is made: on the seller's own finding or by the tax office's order.
    /// </summary>
    public enum CorrectionReason
    {
        Independent,
        ByPrescription
    }
}
