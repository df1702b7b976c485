/*
 * A disposable handler that receives key events and may mark them handled.
 */
using System;
using System.Windows.Input;

namespace Brarovo.Front.Controllers.Interfaces
{
    public interface IKeyboardController : IDisposable
    {
        void HandleKeyPress(KeyEventArgs e);
    }
}
