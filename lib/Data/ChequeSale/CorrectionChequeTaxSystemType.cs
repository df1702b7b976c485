/*
 * Members are numbered 0 to 5 in declared order; Common is the default value.
 */
namespace Brarovo.Data.ChequeSale
{
    public enum CorrectionChequeTaxSystemType
    {
        Common,
        Simplified,
        SimplifiedMinusExpenses,
        UnifiedImputed,
        UnifiedAgricultural,
        Patent
    }
}
