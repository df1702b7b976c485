using Brarovo.Common.Deployment;

namespace Brarovo.Front.Views
{
    public partial class UpdateProgressView
    {
        public UpdateProgressView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The view follows the update as the updater reports it.
        /// </summary>
        public UpdateProgressView SetContext(DeploymentUpdateContext context)
        {
            DataContext = context;
            return this;
        }
    }
}
