using Brarovo.Common.Deployment;
using Brarovo.Front.Common.MVCFramework;
using Brarovo.Front.Controllers.Core.Interfaces;
using Brarovo.Front.Main.MVC;
using Brarovo.Front.Views;

namespace Brarovo.Front.Main.MVC.States
{
    /// <summary>Состояние окна хода обновления.</summary>
    /// <remarks>При входе в состояние выбирается вид окна - <see cref="Brarovo.Front.Views.UpdateProgressView"/>.</remarks>
    internal sealed class UpdateProgressScreenState : PopupState
    {
        private readonly DeploymentUpdateContext context;

        /// <summary>
        /// Создает состояние описаваемое окнем.
        /// </summary>
        /// <param name="context">Контекст</param>
        public UpdateProgressScreenState(DeploymentUpdateContext context)
        {
            // Lets this popup appear during shutdown, so update progress stays visible while the
            // application closes.
            CanShowAtShutdown = true;
            this.context = context;
        }

        public override View Enter(IPopup popup)
        {
            // The view is built without a model; all its data comes from the update context set on
            // it.
            return ViewState.GetView<UpdateProgressView>(null).SetContext(context);
        }
    }
}
