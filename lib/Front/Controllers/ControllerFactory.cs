using Brarovo.Front.Controllers.Core.Interfaces;

namespace Brarovo.Front.Controllers
{
    public class ControllerFactory : IControllerFactory
    {
    }
}
