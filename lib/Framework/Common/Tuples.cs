/*
 * Factory methods that build Pair and Triplet values, letting the compiler infer the type
 * arguments from the values passed in.
 */
namespace Brarovo.Framework.Common
{
    public static class Tuples
    {
        public static Pair<TFirst, TSecond> Pair<TFirst, TSecond>(TFirst first, TSecond second)
        {
            return new Pair<TFirst, TSecond>(first, second);
        }

        public static Triplet<TFirst, TSecond, TThird> Triplet<TFirst, TSecond, TThird>(TFirst first, TSecond second, TThird third)
        {
            return new Triplet<TFirst, TSecond, TThird>(first, second, third);
        }
    }
}
