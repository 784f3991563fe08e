using System.Threading;
using System.Threading.Tasks;
using Caliburn.Micro;
using Liberation.Diagnostics;

namespace LorbeRel.DiagnosticsTool.ViewModels
{
    /// <summary>
    /// Flushes network settings on a worker thread while other tasks are blocked.
    /// </summary>
    public class NetworkFlushViewModel(NetworkFlush networkFlush, IEventAggregator eventAggregator) : Screen, IHandle<AppBusyMessage>
	{
		private bool _canNetworkFlush = true;

		public bool CanNetworkFlush
		{
			get { return _canNetworkFlush; }
			set { Set(ref _canNetworkFlush, value); }
		}

		public async void NetworkFlush()
		{
			await eventAggregator.PublishOnUIThreadAsync(new AppBusyMessage(true));
			// If Execute throws, the not-busy message is never sent and the buttons stay disabled.
			await Task.Run(() =>
			{
				networkFlush.Execute();
			});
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
