using System.Threading;

namespace LorbeRel.DiagnosticsTool.Logic.Dumps
{
    /// <summary>
    /// Cancels the running operation; the next one starts with a fresh token, so one canceller can
    /// serve every run of a panel.
    /// </summary>
    public class Canceller
    {
        private CancellationTokenSource _source = new CancellationTokenSource();

        public CancellationToken Token => _source.Token;

        public void Cancel()
        {
            var cancelled = Interlocked.Exchange(ref _source, new CancellationTokenSource());
            cancelled.Cancel();
        }
    }
}
