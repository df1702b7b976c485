using System.ComponentModel;
using System.Linq;
using Brarovo.Framework.Common;
using Brarovo.Front.Common;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces;
using Brarovo.Front.Controllers.Core.Interfaces;

namespace Brarovo.Front.Controllers
{
    /// <summary>
    /// Checks the tobacco mark entered in the open message box, which confirms with (true, mark)
    /// only while the mark is acceptable, and receives the scanned marks.
    /// </summary>
    public sealed class TobaccoMarkEditController : IControllerBase
    {
        // A pack's mark is 29 characters: the 14-digit GTIN, a 7-character serial number, the
        // 4-character maximum retail price and a 4-character check code. A block's mark is longer,
        // "01" and the GTIN first, its parts split by the GS character. So the rule checked is: at
        // least 29 characters, the first 14 digits, each printable ASCII (no space) or GS.
        private const int MinMarkLength = 29;
        private const int LeadingDigits = 14;
        private const char GroupSeparator = '\u001d';

        private readonly IPopup popup;
        private IMessageBoxModel<Pair<bool, string>> model;

        public TobaccoMarkEditController(IPopup popup)
        {
            this.popup = popup;
            popup.Shown += OnShown;
            Open = this;
        }

        /// <summary>
        /// The controller of the tobacco mark dialog that is open; null when none is.
        /// </summary>
        internal static TobaccoMarkEditController Open { get; private set; }

        /// <summary>
        /// A scanned mark is put in the dialog as if it were typed.
        /// </summary>
        public void EnterMark(string mark)
        {
            if (model != null)
            {
                model.InputText = mark;
            }
        }

        private void OnShown(object shownModel)
        {
            model = (IMessageBoxModel<Pair<bool, string>>)shownModel;
            model.PropertyChanged += OnModelChanged;
            Validate();
        }

        private void OnModelChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(IMessageBoxModel.InputText))
            {
                Validate();
            }
        }

        private void Validate()
        {
            var mark = model.InputText;
            model.CanConfirm = mark != null && mark.Length >= MinMarkLength
                && mark.Take(LeadingDigits).All(char.IsDigit)
                && mark.All(c => c == GroupSeparator || (c > ' ' && c <= '~'));
            model.Result = model.CanConfirm ? new Pair<bool, string>(true, mark) : new Pair<bool, string>(false, null);
        }

        public void Dispose()
        {
            popup.Shown -= OnShown;
            if (model != null)
            {
                model.PropertyChanged -= OnModelChanged;
            }
            if (Open == this)
            {
                Open = null;
            }
        }
    }
}
