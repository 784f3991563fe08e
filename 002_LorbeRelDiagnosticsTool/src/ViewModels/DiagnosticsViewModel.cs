/*
 * Sends a diagnostics report after the user confirms a warning dialog. SendDiagnostics publishes
 * busy and shows a new warning dialog under the dimmed overlay. Only when the dialog returns true
 * does it run the send strategy on a worker thread, using the folder list built in
 * ExecuteSendDiagnosticsStrategy, and then show the popup with the returned number.
 * ShowDimmedDialog wraps each dialog in DimScreenMessage true/false, which ShellViewModel turns
 * into its overlay. Cancellations and HTTP failures are logged, and not-busy is published in every
 * case.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Caliburn.Micro;
using Liberation.Diagnostics.Core;
using LorbeRel.DiagnosticsTool.Logic.Diagnostics;
using LorbeRel.DiagnosticsTool.Logic.Logging;
using LorbeRel.DiagnosticsTool.UI;

namespace LorbeRel.DiagnosticsTool.ViewModels
{
    public class DiagnosticsViewModel(SendDiagnosticsStrategy strategy, Func<DiagnosticsWarningViewModel> diagnosticsWarningViewModelFactory, ReportSentPopupViewModel reportSentPopupViewModel, IWindowManager windowManager, IEventAggregator eventAggregator) : Screen, IHandle<AppBusyMessage>
	{
		private readonly ILog _logger = LogProvider.GetCurrentClassLogger();

		private bool _canSendDiagnostics = true;

		public bool CanSendDiagnostics
		{
			get { return _canSendDiagnostics; }
			set { Set(ref _canSendDiagnostics, value); }
		}

		public async void SendDiagnostics()
		{
			try
			{
				await eventAggregator.PublishOnUIThreadAsync(new AppBusyMessage(true));
				var diagnosticsWarningViewModel = diagnosticsWarningViewModelFactory.Invoke();
				var result = await ShowDimmedDialog(diagnosticsWarningViewModel);
				// ShowDialogAsync returns bool?, so both false and null (a dialog closed without a
				// result) skip sending.
				if (result == true)
				{
					// The IncludeInstalledApps choice comes from the dialog instance just shown.
					// CancellationToken.None means this send has no cancel path from the UI.
					reportSentPopupViewModel.TicketNumber = await Task.Run(() => ExecuteSendDiagnosticsStrategy(diagnosticsWarningViewModel.IncludeInstalledApps, CancellationToken.None));
					// Not awaited, so the finally block publishes not-busy while the popup may
					// still be open.
					_ = ShowDimmedDialog(reportSentPopupViewModel);
				}
			}
			catch (Exception e) when (e is OperationCanceledException || e is HttpRequestException)
			{
				_logger.Info("Failed to send diagnostics");
			}
			finally
			{
				await eventAggregator.PublishOnUIThreadAsync(new AppBusyMessage(false));
			}
		}

		public Task HandleAsync(AppBusyMessage message, CancellationToken cancellationToken)
		{
			CanSendDiagnostics = !message.IsBusy;
			return Task.CompletedTask;
		}

		/// <summary>
		/// Collects the working directory and the LorbeRel folders under ProgramData and local
		/// AppData, including subfolders.
		/// </summary>
		private async Task<int> ExecuteSendDiagnosticsStrategy(bool includeInstalledApps, CancellationToken token)
		{
			DiagnosticsSettings diagnosticsSettings = new DiagnosticsSettings
			{
				IncludeInstalledApps = includeInstalledApps,
				FoldersPaths = new[]
				{
					Directory.GetCurrentDirectory(),
					Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "LorbeRel"),
					Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "LorbeRel")
				},
				EnumerateSubFolders = true
			};

			return await strategy.Execute(diagnosticsSettings, token);
		}

		/// <summary>
		/// The undim message is in finally, so the overlay is removed even if ShowDialogAsync
		/// throws.
		/// </summary>
		private async Task<bool?> ShowDimmedDialog(Screen screen)
		{
			try
			{
				await eventAggregator.PublishOnUIThreadAsync(new DimScreenMessage(true));
				return await windowManager.ShowDialogAsync(screen);
			}
			finally
			{
				await eventAggregator.PublishOnUIThreadAsync(new DimScreenMessage(false));
			}
		}
	}
}
