/*
 * Wires the card reader settings popup's buttons through commands set on the model in the
 * constructor. Choosing a reader type opens a chooser and stores the pick on the model. OK copies
 * type and port into the shared service config, writes the whole config to the config file and
 * then closes with true. Cancel closes with false, and Dispose clears all three commands from the
 * model.
 */
using System;
using Brarovo.CashServer.Services;
using Brarovo.CashServer.Services.Helpers;
using Brarovo.Framework.Common.CardProcessor;
using Brarovo.Framework.Xml;
using Brarovo.Front.Common;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces;
using Brarovo.Front.Controllers.Core;
using Brarovo.Front.Controllers.Core.Interfaces;

namespace Brarovo.Front.Controllers
{
    /// <summary>
    /// OK puts the edited settings into the terminal's config, saves it and closes the popup.
    /// </summary>
    public sealed class CardReaderConfigurationController : IControllerBase
    {
        private readonly ICardReaderConfigurationModel model;
        private readonly IPopup popup;

        public CardReaderConfigurationController(ICardReaderConfigurationModel model, IPopup popup)
        {
            this.model = model;
            this.popup = popup;
            model.SelectReaderTypeCommand = new DelegateCommand(_ => SelectReaderType());
            model.OkCommand = new DelegateCommand(_ => Save());
            model.CancelCommand = new DelegateCommand(_ => popup.Close(false));
        }

        public void Dispose()
        {
            model.SelectReaderTypeCommand = null;
            model.OkCommand = null;
            model.CancelCommand = null;
        }

        private void SelectReaderType()
        {
            // Every enum value is offered, with the current type preselected; an empty result
            // means the chooser was dismissed, and the model keeps its type.
            var choice = Controller.ViewManager.ShowReaderDeviceTypeSelectPopup(Enum.GetValues<ReaderDeviceType>(), model.ReaderType);
            if (choice.HasValue)
                model.ReaderType = choice.Value;
        }

        private void Save()
        {
            var config = ServiceFactory.Instance.Config;
            config.CardReaderConfig.ReaderType = model.ReaderType;
            config.CardReaderConfig.PortName = model.PortName;
            // The write comes before the close, so the popup reports true only after the save call
            // has returned.
            SafeObjectStateSaver.SaveToFileSafe(HomePathHelper.ConfigFile, config);
            popup.Close(true);
        }
    }
}
