namespace Brarovo.Data.ChequeSale
{
    /// <summary>
    /// The operation a correction cheque corrects.
    /// </summary>
    public enum CorrectionDocumentType
    {
        Sale,
        SaleReturn,
        Purchase,
        PurchaseReturn
    }
}
