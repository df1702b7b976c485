/*
 * Members are numbered 0 to 4 in declared order; Cash is the default.
 */
namespace Brarovo.Data.ChequeSale
{
    public enum CorrectionChequePaymentType
    {
        Cash,
        Electronic,
        Prepayment,
        Credit,
        Counterclaim
    }
}
