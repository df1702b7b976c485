using System.ComponentModel;

namespace Brarovo.Front.Model
{
    /// <summary>
    /// What the progress popup shows while work runs: its text and the work's latest message.
    /// </summary>
    public class ProgressModel : INotifyPropertyChanged
    {
        private string message;

        public ProgressModel(string text)
        {
            Text = text;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public string Text { get; }

        public string Message
        {
            get { return message; }
            set
            {
                message = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Message)));
            }
        }
    }
}
