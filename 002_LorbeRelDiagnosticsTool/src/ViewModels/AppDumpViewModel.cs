/*
 * Starts an app dump, and a second press of the same button cancels it through the shared
 * Canceller. During the dump it publishes busy and not-busy AppBusyMessages so the other panels
 * disable their buttons. Its own handler keeps this button enabled while it is the one dumping, so
 * the button can act as the cancel. A cancelled dump is logged, not rethrown.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Caliburn.Micro;
using LorbeRel.DiagnosticsTool.Logic.Diagnostics;
using LorbeRel.DiagnosticsTool.Logic.Dumps;
using LorbeRel.DiagnosticsTool.Logic.Logging;

namespace LorbeRel.DiagnosticsTool.ViewModels
{
    public class AppDumpViewModel(AppDumpStrategy strategy, IEventAggregator eventAggregator) : Screen, IHandle<AppBusyMessage>
	{
		private readonly ILog _logger = LogProvider.GetCurrentClassLogger();

		private readonly Canceller _canceller = new Canceller();

		private bool _canCreateAppDump = true;

		private bool _dumpingApp;

		public bool CanCreateAppDump
		{
			get { return _canCreateAppDump; }
			set { Set(ref _canCreateAppDump, value); }
		}

		public bool DumpingApp
		{
			get { return _dumpingApp; }
			set { Set(ref _dumpingApp, value); }
		}

		public async void CreateAppDump()
		{
			// A second press during a dump is a cancel request, not a new dump; the running call's
			// finally block resets the state once the dump has stopped.
			if (DumpingApp)
			{
				_canceller.Cancel();
				return;
			}

			try
			{
				// Set before the busy message is published, so when this class handles its own
				// message it sees DumpingApp true and keeps the button enabled.
				DumpingApp = true;
				await eventAggregator.PublishOnUIThreadAsync(new AppBusyMessage(true));
				_logger.Info("Waiting for app dump file to be created");
				await strategy.Execute(_canceller);
			}
			catch (OperationCanceledException)
			{
				_logger.Info("Dump writting was cancelled");
			}
			finally
			{
				// Cleared before not-busy is published; the handler then computes true from
				// !IsBusy alone.
				DumpingApp = false;
				await eventAggregator.PublishOnUIThreadAsync(new AppBusyMessage(false));
			}
		}

		public Task HandleAsync(AppBusyMessage message, CancellationToken cancellationToken)
		{
			// Example: another panel publishes busy, DumpingApp is false, so the result is false.
			// This panel publishes busy while dumping, so the result is true.
			CanCreateAppDump = !message.IsBusy || DumpingApp;
			return Task.CompletedTask;
		}
	}
}
