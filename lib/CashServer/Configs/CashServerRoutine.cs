/*
 * Terminal routine kept in the config; SerializableConfig defaults it to TableManagement.
 */
namespace Brarovo.CashServer.Configs
{
    public enum CashServerRoutine
    {
        TableManagement,
        FastFood
    }
}
