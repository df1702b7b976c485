/*
 * Members are numbered 0 to 2 in declared order; NotSpecified is the default.
 */
namespace Brarovo.Data
{
    public enum Gender
    {
        NotSpecified,
        Male,
        Female
    }
}
