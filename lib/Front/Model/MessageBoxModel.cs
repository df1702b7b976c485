/*
 * State of a message box: a fixed caption and text, whether it has an input and whether it can be
 * cancelled, plus input text, a confirm flag and a result that views watch. Each settable property
 * raises PropertyChanged with its name on every set. The non-generic Result returns the same value
 * as object.
 */
using System.ComponentModel;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces;

namespace Brarovo.Front.Model
{
    public class MessageBoxModel<T> : IMessageBoxModel<T>
    {
        private string inputText;
        /// <summary>
        /// Starts true, so confirming is allowed until something such as the tobacco mark editor
        /// sets it false.
        /// </summary>
        private bool canConfirm = true;
        private T result;

        public MessageBoxModel(string caption, string text, bool hasInput, bool canCancel, T result)
        {
            Caption = caption;
            Text = text;
            HasInput = hasInput;
            CanCancel = canCancel;
            this.result = result;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public string Caption { get; }

        public string Text { get; }

        public bool HasInput { get; }

        public bool CanCancel { get; }

        public string InputText
        {
            get { return inputText; }
            set { inputText = value; OnPropertyChanged(nameof(InputText)); }
        }

        public bool CanConfirm
        {
            get { return canConfirm; }
            set { canConfirm = value; OnPropertyChanged(nameof(CanConfirm)); }
        }

        public T Result
        {
            get { return result; }
            set { result = value; OnPropertyChanged(nameof(Result)); }
        }

        /// <summary>
        /// Lets code that does not know T read the result, boxed when T is a value type.
        /// </summary>
        object IMessageBoxModel.Result
        {
            get { return result; }
        }

        private void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
