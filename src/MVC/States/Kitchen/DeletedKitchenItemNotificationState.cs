using System;
using Brarovo.CashServer.Services;
using Brarovo.Front.Common.MVCFramework;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces.Kitchen;
using Brarovo.Front.Controllers.Core.Interfaces;
using Brarovo.Front.Views.Kitchen;

namespace Brarovo.Front.Main.MVC.States.Kitchen
{
    /// <summary>
    /// Состояние попап уведомления об удаленном блюде.
    /// </summary>
    internal sealed class DeletedKitchenItemNotificationState : PopupState
    {
        /// <summary>
        /// Модель, которую нужно вернуть в качестве результата работы состояния.
        /// </summary>
        private readonly IKitchenItemNotificationModel defaultReturnedValue;

        /// <summary>
        /// Конструктор попапа уведомления об удалении блюда из накладной.
        /// </summary>
        /// <param name="deletedKitchenItemNotification">Модель попапа удаленного блюда из накладной.</param>
        public DeletedKitchenItemNotificationState(
            IKitchenItemNotificationModel deletedKitchenItemNotification,
            TimeSpan? autoCloseAfterSec)
        {
            // Rejected when null because the same model is both the view's data and the value
            // handed to the auto-close controller as the popup result.
            defaultReturnedValue = deletedKitchenItemNotification ?? throw new ArgumentNullException(nameof(deletedKitchenItemNotification));
        }

        public override View Enter(IPopup popup)
        {
            // OK and Cancel keys are bound before the view is built, whether or not auto-close
            // applies.
            RegisterKeyboardController(ViewState.ControllerFactory.GetPopupOkCancelKeyboard(popup));

            var timeToWaitUntilClose = ServiceFactory.Instance.Config.KitchenSettings.KitchenCloseDeletedDishPopUpDuration;

            // A missing or non-positive duration leaves the popup open until OK or Cancel is
            // pressed; only a positive setting starts the auto-close timer.
            if (timeToWaitUntilClose.HasValue && timeToWaitUntilClose.Value > TimeSpan.Zero)
            {
                // Registered as a disposable so the auto-close controller is released together
                // with this state.
                AddDisposable(ViewState.ControllerFactory
                    .GetMessageBoxAutoClosing(defaultReturnedValue, popup, timeToWaitUntilClose));
            }

            return ViewState.GetView<DeletedKitchenItemNotificationView>(defaultReturnedValue);
        }
    }
}
