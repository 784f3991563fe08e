/*
 * Event aggregator message marking the start or end of a long-running operation.
 */
namespace LorbeRel.DiagnosticsTool.ViewModels
{
    public class AppBusyMessage
	{
		public AppBusyMessage(bool isBusy)
		{
			IsBusy = isBusy;
		}

		public bool IsBusy { get; }
	}
}
