// Stand-in for the card processor (the card readers are devices, not rebuilt here): it attaches to
// no reader, so no card is ever read; Detach, when the program exits, only logs that it is done.
using log4net;

namespace Brarovo.Framework.Common.CardProcessor
{
    public abstract class CardProcessorBase
    {
        public void Detach()
        {
            LogManager.GetLogger(GetType()).Info("Card processor detached.");
        }
    }
}
