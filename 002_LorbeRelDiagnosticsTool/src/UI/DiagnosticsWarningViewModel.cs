using Caliburn.Micro;
using LorbeRel.DiagnosticsTool.Properties;

namespace LorbeRel.DiagnosticsTool.UI
{
    /// <summary>
    /// Asks before the diagnostics are sent; the dialog result is true when the user agrees.
    /// </summary>
    public class DiagnosticsWarningViewModel : Screen
    {
        private bool _includeInstalledApps;

        public DiagnosticsWarningViewModel()
        {
            DisplayName = Properties.Resources.DiagnosticsWarningTitle;
        }

        public string Message => Properties.Resources.DiagnosticsWarningMessage;

        public bool IncludeInstalledApps
        {
            get { return _includeInstalledApps; }
            set { Set(ref _includeInstalledApps, value); }
        }

        public void Send()
        {
            _ = TryCloseAsync(true);
        }

        public void Cancel()
        {
            _ = TryCloseAsync(false);
        }
    }
}
