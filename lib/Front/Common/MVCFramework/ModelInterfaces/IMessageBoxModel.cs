using System.ComponentModel;

namespace Brarovo.Front.Common.MVCFramework.ModelInterfaces
{
    /// <summary>
    /// A message with OK (and Cancel when it can be cancelled); some also ask for a text.
    /// </summary>
    public interface IMessageBoxModel : INotifyPropertyChanged
    {
        string Caption { get; }

        string Text { get; }

        bool HasInput { get; }

        string InputText { get; set; }

        bool CanCancel { get; }

        /// <summary>
        /// False while the entered text is not acceptable; the box cannot be confirmed then.
        /// </summary>
        bool CanConfirm { get; set; }

        /// <summary>
        /// What confirming closes the box with.
        /// </summary>
        object Result { get; }
    }

    public interface IMessageBoxModel<T> : IMessageBoxModel
    {
        new T Result { get; set; }
    }
}
