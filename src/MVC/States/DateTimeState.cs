using System;

using Brarovo.Front.Common.MVCFramework;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces.TimeManagement;
using Brarovo.Front.Controllers.Core.Interfaces;
using Brarovo.Front.Views;

namespace Brarovo.Front.Main.MVC.States
{
    /// <summary>
    /// Состояние <see cref="DateTimeState"/>.
    /// </summary>
    sealed internal class DateTimeState : PopupState<DateTime?>
    {
        /// <summary>
        /// Модель диалога выбора времени.
        /// </summary>
        private readonly IDateTimeEditModel model;

        /// <summary>
        /// Создает экземпляр класса <see cref="DateTimeState"/>.
        /// </summary>
        /// <param name="model">Модель диалога выбора времени.</param>
        public DateTimeState(IDateTimeEditModel model)
        {
            // A null model is rejected here because Enter and ConvertResult both use it.
            if (model == null)
                throw new ArgumentNullException("model");

            this.model = model;
        }

        ///<inheritdoc/>
        public override View Enter(IPopup popup)
        {
            // The edit controller is registered as a disposable so it is released when the popup
            // closes.
            AddDisposable(ControllerFactory.GetDateTimeEdit(model, popup));
            return GetView<DateTimeView>(model);
        }

        ///<inheritdoc/>
        protected override DateTime? ConvertResult(object result)
        {
            // Only an OK dialog result yields model.Date; any other result gives null, so callers
            // treat null as cancel.
            return IsDialogResultOk(result) ? model.Date : (DateTime?)null;
        }
    }
}
