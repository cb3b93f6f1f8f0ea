namespace telnorix.Application.Interfaces
{
    /// <summary>
    /// A module of the application: something that can be started.
    /// </summary>
    public interface IAppModuleCore
    {
        void StartModule();
    }
}
