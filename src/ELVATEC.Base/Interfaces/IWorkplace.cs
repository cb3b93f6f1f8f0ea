using telnorix.Application.Interfaces;

namespace ELVATEC.Base.Interfaces
{
    /// <summary>
    /// Il modulo che fa da area di lavoro principale
    /// </summary>
    public interface IWorkplace : IAppModuleVisual
    {
    }
}
