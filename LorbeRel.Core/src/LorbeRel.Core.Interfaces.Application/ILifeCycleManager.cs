namespace LorbeRel.Core.Interfaces.Application
{
    public interface ILifeCycleManager
    {
        /// <summary>
        /// Ends the application.
        /// </summary>
        void ShutdownApp();
    }
}
