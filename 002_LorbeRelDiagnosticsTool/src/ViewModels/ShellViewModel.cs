/*
 * Main window view model that exposes each panel view model as a property for the view to bind to.
 * It shows or hides a dimming overlay when it receives DimScreenMessage. The title is set from
 * resources when the screen first initializes.
 */
using System.Threading;
using System.Threading.Tasks;
using Caliburn.Micro;
using LorbeRel.DiagnosticsTool.Properties;

namespace LorbeRel.DiagnosticsTool.ViewModels
{
    public class ShellViewModel(DiagnosticsViewModel diagnostics, AppResetViewModel appReset, AppDumpViewModel appDump, ServiceDumpViewModel serviceDump, NetworkFlushViewModel networkFlush, LogViewModel log) : Screen, IHandle<DimScreenMessage>
	{
		private bool _showOverlay;

		public bool ShowOverlay
		{
			get { return _showOverlay; }
			// Raises change notification on every assignment, even when the value is unchanged,
			// unlike the Set helper used by the panels.
			set
			{
				_showOverlay = value;
				NotifyOfPropertyChange(nameof(ShowOverlay));
			}
		}
		public DiagnosticsViewModel Diagnostics { get; } = diagnostics;
		public AppResetViewModel AppReset { get; } = appReset;
		public AppDumpViewModel AppDump { get; } = appDump;
		public ServiceDumpViewModel ServiceDump { get; } = serviceDump;
		public NetworkFlushViewModel NetworkFlush { get; } = networkFlush;
		public LogViewModel Log { get; } = log;

		protected override async Task OnInitializeAsync(CancellationToken cancellationToken)
		{
			await base.OnInitializeAsync(cancellationToken);

			DisplayName = Properties.Resources.MainWindowTitle;
		}

		public Task HandleAsync(DimScreenMessage message, CancellationToken cancellationToken)
		{
			// True while a dimmed dialog is open and false once it closes, as paired by
			// ShowDimmedDialog.
			ShowOverlay = message.Enable;
			return Task.CompletedTask;
		}
	}
}
