using System;

namespace Brarovo.Front.Common
{
    /// <summary>
    /// Runs code on the UI thread.
    /// </summary>
    public interface IMainThreadDispatcher
    {
        void Execute(Action action);

        T Execute<T>(Func<T> func);
    }
}
