/*
 * Asks DumpManager for a compressed dump of the app, written into the configured dumps folder. The
 * canceller's current token ends the wait.
 */
using System.IO;
using System.Threading.Tasks;

namespace LorbeRel.DiagnosticsTool.Logic.Dumps
{
    public class AppDumpStrategy
    {
        private readonly DumpManager _dumpManager;
        private readonly string _dumpsFolder;
        private readonly string _appExeLocation;

        public AppDumpStrategy(DumpManager dumpManager, string dumpsFolder, string appExeLocation)
        {
            _dumpManager = dumpManager;
            _dumpsFolder = dumpsFolder;
            _appExeLocation = appExeLocation;
        }

        /// <summary>Returns the path of the compressed dump of the app.</summary>
        public Task<string> Execute(Canceller canceller)
        {
            // Path.GetFileName keeps the extension, so a path ending in LorbeRel.exe gives
            // LorbeRel.exe; DumpManager removes the extension again for its process lookup.
            return _dumpManager.CreateDump(Path.GetFileName(_appExeLocation), _dumpsFolder, canceller.Token);
        }
    }
}
