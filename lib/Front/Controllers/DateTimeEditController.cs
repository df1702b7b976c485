/*
 * Wires the date popup's commands: OK and Cancel close with true or false, and shift adds a time
 * span given as text to the model's date. Dispose clears all three.
 */
using System;
using System.Globalization;
using Brarovo.Front.Common;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces.TimeManagement;
using Brarovo.Front.Controllers.Core.Interfaces;

namespace Brarovo.Front.Controllers
{
    public sealed class DateTimeEditController : IControllerBase
    {
        private readonly IDateTimeEditModel model;

        public DateTimeEditController(IDateTimeEditModel model, IPopup popup)
        {
            this.model = model;
            // Parsed with the invariant culture, so "01:00:00" adds an hour and "-1.00:00:00"
            // takes a day off; text that does not parse throws.
            model.ShiftCommand = new DelegateCommand(span => model.Date += TimeSpan.Parse((string)span, CultureInfo.InvariantCulture));
            model.OkCommand = new DelegateCommand(_ => popup.Close(true));
            model.CancelCommand = new DelegateCommand(_ => popup.Close(false));
        }

        public void Dispose()
        {
            model.ShiftCommand = null;
            model.OkCommand = null;
            model.CancelCommand = null;
        }
    }
}
