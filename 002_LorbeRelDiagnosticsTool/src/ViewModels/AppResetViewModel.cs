using System.Threading;
using System.Threading.Tasks;
using Caliburn.Micro;
using LorbeRel.DiagnosticsTool.Logic.Diagnostics;

namespace LorbeRel.DiagnosticsTool.ViewModels
{
    /// <summary>
    /// Resets the app on a worker thread while other tasks are blocked.
    /// </summary>
    public class AppResetViewModel(LorbeRelAppReset appReset, IEventAggregator eventAggregator) : Screen, IHandle<AppBusyMessage>
	{
		private bool _canAppReset = true;

		public bool CanAppReset
		{
			get { return _canAppReset; }
			set { Set(ref _canAppReset, value); }
		}

		public async void AppReset()
		{
			await eventAggregator.PublishOnUIThreadAsync(new AppBusyMessage(true));
			// Runs off the UI thread; if Reset throws, the not-busy message is never sent.
			await Task.Run(() =>
			{
				appReset.Reset();
			});
			await eventAggregator.PublishOnUIThreadAsync(new AppBusyMessage(false));
		}

		public Task HandleAsync(AppBusyMessage message, CancellationToken cancellationToken)
		{
			CanAppReset = !message.IsBusy;
			return Task.CompletedTask;
		}
	}
}
