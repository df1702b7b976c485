using Brarovo.CashServer.Services.Data;

namespace Brarovo.Front.Common.MVCFramework.ModelInterfaces
{
    public interface IActiveSessionModel
    {
        /// <summary>
        /// The user who logged in last; null before anyone has.
        /// </summary>
        IUser LastUser { get; }
    }
}
