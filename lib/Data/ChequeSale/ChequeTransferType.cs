namespace Brarovo.Data.ChequeSale
{
    /// <summary>
    /// How a correction cheque reaches the buyer.
    /// </summary>
    public enum ChequeTransferType
    {
        Paper,
        Electronic
    }
}
