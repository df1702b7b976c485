// Stand-in for the card processor of the card readers (devices, not rebuilt here); see CardProcessorBase.
namespace Brarovo.Framework.Common.CardProcessor
{
    public sealed class CardProcessor : CardProcessorBase
    {
        public static CardProcessorBase Instance { get; } = new CardProcessor();
    }
}
