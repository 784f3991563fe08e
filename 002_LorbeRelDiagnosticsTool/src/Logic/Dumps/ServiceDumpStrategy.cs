/*
 * Asks DumpManager for a compressed dump of the service's executable in the configured dumps
 * folder. The caller's token is passed straight through. Unlike the app strategy, it takes a
 * CancellationToken rather than a Canceller and uses the configured executable name as given.
 */
using System.Threading;
using System.Threading.Tasks;

namespace LorbeRel.DiagnosticsTool.Logic.Dumps
{
    public class ServiceDumpStrategy
    {
        private readonly DumpManager _dumpManager;
        private readonly string _dumpsFolder;
        private readonly string _serviceExeName;

        public ServiceDumpStrategy(DumpManager dumpManager, string dumpsFolder, string serviceExeName)
        {
            _dumpManager = dumpManager;
            _dumpsFolder = dumpsFolder;
            _serviceExeName = serviceExeName;
        }

        /// <summary>Returns the path of the compressed dump of the service.</summary>
        public Task<string> Execute(CancellationToken token)
        {
            return _dumpManager.CreateDump(_serviceExeName, _dumpsFolder, token);
        }
    }
}
