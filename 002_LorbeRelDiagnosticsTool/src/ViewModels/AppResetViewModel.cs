/*
 * Runs the app reset on a worker thread, wrapped in busy and not-busy AppBusyMessages. Any
 * exception is logged instead of escaping the async void handler.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Caliburn.Micro;
using LorbeRel.DiagnosticsTool.Logic.Diagnostics;
using LorbeRel.DiagnosticsTool.Logic.Logging;

namespace LorbeRel.DiagnosticsTool.ViewModels
{
    public class AppResetViewModel(LorbeRelAppReset appReset, IEventAggregator eventAggregator) : Screen, IHandle<AppBusyMessage>
	{
		private readonly ILog _logger = LogProvider.GetCurrentClassLogger();
		private bool _canAppReset = true;

		public bool CanAppReset
		{
			get { return _canAppReset; }
			set { Set(ref _canAppReset, value); }
		}

		public async void AppReset()
		{
			// Published before the reset starts, so this panel's own handler disables the button
			// and the reset cannot be started twice.
			await eventAggregator.PublishOnUIThreadAsync(new AppBusyMessage(true));
			try
			{
				// Runs off the UI thread; the not-busy message is sent even if Reset throws.
				await Task.Run(() =>
				{
					appReset.Reset();
				});
			}
			catch (Exception ex)
			{
				_logger.Error(ex);
			}
			await eventAggregator.PublishOnUIThreadAsync(new AppBusyMessage(false));
		}

		public Task HandleAsync(AppBusyMessage message, CancellationToken cancellationToken)
		{
			// Unlike the dump panels, this panel has no cancel state, so any busy message disables
			// it, including its own.
			CanAppReset = !message.IsBusy;
			return Task.CompletedTask;
		}
	}
}
