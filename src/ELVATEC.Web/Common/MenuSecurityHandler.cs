using telnorix.Application.MenuBase.Interfaces;

namespace ELVATEC.Web.Common
{
    public partial class MenuSecurityHandler : IAppMenuSecurityHandler
    {
    }
}
