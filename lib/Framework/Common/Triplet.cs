/*
 * An immutable holder of three values of any types, set once through the constructor and read
 * through its properties.
 */
namespace Brarovo.Framework.Common
{
    public struct Triplet<TFirst, TSecond, TThird>
    {
        public Triplet(TFirst first, TSecond second, TThird third)
        {
            First = first;
            Second = second;
            Third = third;
        }

        public TFirst First { get; }

        public TSecond Second { get; }

        public TThird Third { get; }
    }
}
