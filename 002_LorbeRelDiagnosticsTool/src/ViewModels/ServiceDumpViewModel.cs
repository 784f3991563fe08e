/*
 * Starts a service dump, and a second press cancels it through the shared Canceller. It mirrors
 * the app dump panel: it publishes busy and not-busy messages so other panels disable their
 * buttons, while its own button stays enabled during its dump to act as the cancel. The strategy
 * receives the Canceller's token, not the Canceller itself.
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
    public class ServiceDumpViewModel(ServiceDumpStrategy strategy, IEventAggregator eventAggregator) : Screen, IHandle<AppBusyMessage>
	{
		private IEventAggregator _eventAggregator = eventAggregator;
		private readonly ILog _logger = LogProvider.GetCurrentClassLogger();
		private Canceller _canceller = new Canceller();

		private bool _canCreateServiceDump = true;

		private bool _dumpingService;

		public bool CanCreateServiceDump
		{
			get { return _canCreateServiceDump; }
			set { Set(ref _canCreateServiceDump, value); }
		}

		public bool DumpingService
		{
			get { return _dumpingService; }
			set { Set(ref _dumpingService, value); }
		}

		public async void CreateServiceDump()
		{
			// A press during a running dump only requests cancellation; the running call's finally
			// block resets the state.
			if (DumpingService)
			{
				_canceller.Cancel();
				return;
			}

			try
			{
				// Set before publishing busy, so this class's own handler keeps the button enabled
				// as a cancel.
				DumpingService = true;
				await _eventAggregator.PublishOnUIThreadAsync(new AppBusyMessage(true));
				_logger.Info("Waiting for service dump file to be created");
				await strategy.Execute(_canceller.Token);
			}
			catch (OperationCanceledException)
			{
				_logger.Info("Dump writting was cancelled");
			}
			finally
			{
				// Here not-busy goes out before DumpingService is cleared; the handler still
				// yields true because IsBusy is false.
				await _eventAggregator.PublishOnUIThreadAsync(new AppBusyMessage(false));
				DumpingService = false;
			}
		}

		public Task HandleAsync(AppBusyMessage message, CancellationToken cancellationToken)
		{
			// Example: another panel is busy and DumpingService is false, so the button is
			// disabled. During its own dump it stays enabled.
			CanCreateServiceDump = !message.IsBusy || DumpingService;
			return Task.CompletedTask;
		}
	}
}
