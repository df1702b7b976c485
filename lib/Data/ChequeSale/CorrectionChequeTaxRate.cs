/*
 * Members are numbered 0 to 5 in declared order; NoVat is the default.
 */
namespace Brarovo.Data.ChequeSale
{
    public enum CorrectionChequeTaxRate
    {
        NoVat,
        Vat0,
        Vat10,
        Vat20,
        Vat10By110,
        Vat20By120
    }
}
