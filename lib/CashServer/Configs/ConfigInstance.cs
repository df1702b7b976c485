namespace Brarovo.CashServer.Configs
{
    /// <summary>
    /// A settings section of the config that holds one settings object.
    /// </summary>
    public class ConfigInstance<T> where T : new()
    {
        public T Instance { get; set; } = new T();
    }
}
