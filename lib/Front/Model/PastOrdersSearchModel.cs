/*
 * Gives the past-orders search one text input, created with the model; its text and OK and Cancel
 * commands are set by outside code.
 */
using System.Windows.Input;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces;

namespace Brarovo.Front.Model
{
    public class PastOrdersSearchModel : IPastOrdersSearchModel
    {
        public IInputModel InputModel { get; } = new TypedInput();

        private sealed class TypedInput : IInputModel
        {
            public string Text { get; set; }

            public ICommand OkCommand { get; set; }

            public ICommand CancelCommand { get; set; }
        }
    }
}
