/*
 * Abstract popup state adding no members of its own to PopupState.
 */
using Brarovo.Front.Common.MVCFramework;
using Brarovo.Front.Controllers.Core.Interfaces;

namespace Brarovo.Front.Main.MVC.States
{
    internal abstract class MessageBoxState : PopupState
    {
    }
}
