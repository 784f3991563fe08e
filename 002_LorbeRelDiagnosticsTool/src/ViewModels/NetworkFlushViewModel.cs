using System;
using System.Threading;
using System.Threading.Tasks;
using Caliburn.Micro;
using Liberation.Diagnostics;
using LorbeRel.DiagnosticsTool.Logic.Logging;

namespace LorbeRel.DiagnosticsTool.ViewModels
{
    /// <summary>
    /// Flushes network settings on a worker thread while other tasks are blocked.
    /// </summary>
    public class NetworkFlushViewModel(NetworkFlush networkFlush, IEventAggregator eventAggregator) : Screen, IHandle<AppBusyMessage>
	{
		private readonly ILog _logger = LogProvider.GetCurrentClassLogger();
		private bool _canNetworkFlush = true;

		public bool CanNetworkFlush
		{
			get { return _canNetworkFlush; }
			set { Set(ref _canNetworkFlush, value); }
		}

		public async void NetworkFlush()
		{
			await eventAggregator.PublishOnUIThreadAsync(new AppBusyMessage(true));
			// The not-busy message is sent even if Execute throws, so the buttons are enabled again.
			try
			{
				await Task.Run(() =>
				{
					networkFlush.Execute();
				});
			}
			catch (Exception ex)
			{
				// A failed flush must not end the application from this async void handler.
				_logger.Error(ex);
			}
			await eventAggregator.PublishOnUIThreadAsync(new AppBusyMessage(false));
		}

		/// <summary>
		/// Same logic as HandleAsync.
		/// </summary>
		public void Handle(AppBusyMessage message)
		{
			CanNetworkFlush = !message.IsBusy;
		}

		public Task HandleAsync(AppBusyMessage message, CancellationToken cancellationToken)
		{
			CanNetworkFlush = !message.IsBusy;
			return Task.CompletedTask;
		}
	}
}
