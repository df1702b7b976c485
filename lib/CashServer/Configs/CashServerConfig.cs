namespace Brarovo.CashServer.Configs
{
    public class CashServerConfig
    {
        /// <summary>
        /// The kitchen screens take commands from a kitchen keyboard.
        /// </summary>
        public bool EnableKitchenKeyboard { get; set; }

        public string UiThemeName { get; set; }
    }
}
