/*
 * Collects the log lines shown in the UI, one string per logged event.
 */
using Caliburn.Micro;
using LorbeRel.Shared;

namespace LorbeRel.DiagnosticsTool.ViewModels
{
    public class LogViewModel : Screen
	{
		public BindableCollection<string> Items { get; } = new BindableCollection<string>();

		public void Log(string message, object logLevel)
		{
			if (message.IsNullOrEmpty() || logLevel == null)
				return;

			// Example: level Info with message "Started" is stored as "Info: Started".
			Items.Add($"{logLevel}: {message}");
		}
	}
}
