/*
 * Message telling the shell to show or hide its dimming overlay.
 */
namespace LorbeRel.DiagnosticsTool.ViewModels
{
    public sealed class DimScreenMessage
	{
		public DimScreenMessage(bool enable)
		{
			Enable = enable;
		}

		public bool Enable { get; }
	}
}
