namespace LorbeRel.Core.Contracts.Interfaces.Startup;

/// <summary>
/// Runs for the first launch and for every launch forwarded from a later process.
/// </summary>
public interface IOnInvokeWithArgs
{
    Task OnInvoke(IStartupArgumentsAccessor startupArgumentsAccessor);
}
