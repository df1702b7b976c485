using System.ComponentModel;

namespace Brarovo.Common.Deployment
{
    /// <summary>
    /// How far an update of the program has got. The updater sets it while it works, and the
    /// screen showing it follows each change.
    /// </summary>
    public class DeploymentUpdateContext : INotifyPropertyChanged
    {
        private string stageText;
        private int progressPercent;

        public event PropertyChangedEventHandler PropertyChanged;

        public string StageText
        {
            get { return stageText; }
            set
            {
                stageText = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(StageText)));
            }
        }

        public int ProgressPercent
        {
            get { return progressPercent; }
            set
            {
                progressPercent = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(ProgressPercent)));
            }
        }
    }
}
