/*
 * Restarts a service by name: Reset asks the injected ServiceStarter to stop it and then start it.
 */
namespace LorbeRel.DiagnosticsTool.Logic.Diagnostics
{
    /// <summary>
    /// Restarts the threat protection service, where it is installed.
    /// </summary>
    public class ThreatProtectionReset
    {
        private readonly ServiceStarter _serviceStarter;

        public ThreatProtectionReset(ServiceStarter serviceStarter)
        {
            _serviceStarter = serviceStarter;
        }

        public void Reset(string threatProtectionServiceName)
        {
            // The order matters: starting first and stopping second would leave the service
            // stopped.
            _serviceStarter.Stop(threatProtectionServiceName);
            _serviceStarter.Start(threatProtectionServiceName);
        }
    }
}
