/*
 * Entering the state creates the past-orders search controller over the whole search model and the
 * popup, registers it with AddDisposable, and returns a view bound only to the model's input part.
 */
using System;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces;
using Brarovo.Front.Controllers.Core.Interfaces;
using Brarovo.Front.Views;

namespace Brarovo.Front.Main.MVC.States
{
    /// <summary>
    /// Состояние поиска прошедших заказов и возврат найденного заказа
    /// </summary>
    internal sealed class PastOrdersSearchState : PopupState<int?>
    {
        #region Fields

        private readonly IPastOrdersSearchModel searchModel;

        #endregion

        internal PastOrdersSearchState(IPastOrdersSearchModel searchModel)
        {
            if (searchModel == null)
            {
                throw new ArgumentNullException(nameof(searchModel));
            }
            this.searchModel = searchModel;
        }

        #region ViewState implementation

        public override Common.MVCFramework.View Enter(IPopup popup)
        {
            AddDisposable(ControllerFactory.GetPastOrdersSearch(searchModel, popup));
            return GetView<PastOrdersSearchView>(searchModel.InputModel);
        }

        #endregion

        #region Overrides

        /// <summary>
        /// The as cast gives null for anything that is not a boxed int, including null itself, so a
        /// boxed 42 yields 42 while a string "42" yields null instead of throwing.
        /// </summary>
        protected override int? ConvertResult(object result)
        {
            return result as int?;
        }

        #endregion
    }
}
