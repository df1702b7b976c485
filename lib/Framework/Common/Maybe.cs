namespace Brarovo.Framework.Common
{
    /// <summary>
    /// A value, or nothing (a choice the user did not make).
    /// </summary>
    public struct Maybe<T>
    {
        public Maybe(T value)
        {
            Value = value;
            HasValue = true;
        }

        public bool HasValue { get; }

        public T Value { get; }
    }
}
