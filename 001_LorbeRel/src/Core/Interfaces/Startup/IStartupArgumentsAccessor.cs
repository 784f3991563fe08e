namespace LorbeRel.Core.Interfaces.Startup;

/// <summary>
/// The start-up arguments under their older namespace; StartupArgumentsManager is both.
/// </summary>
public interface IStartupArgumentsAccessor : LorbeRel.Core.Contracts.Interfaces.Startup.IStartupArgumentsAccessor
{
}
