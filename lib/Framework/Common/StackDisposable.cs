using System;
using System.Collections.Generic;

namespace Brarovo.Framework.Common
{
    /// <summary>
    /// Disposes what it holds in the reverse order it was pushed in.
    /// </summary>
    public sealed class StackDisposable : IDisposable
    {
        private readonly Stack<IDisposable> disposables = new Stack<IDisposable>();

        public void Push(IDisposable disposable)
        {
            disposables.Push(disposable);
        }

        public void Dispose()
        {
            while (disposables.Count > 0)
                disposables.Pop().Dispose();
        }
    }
}
