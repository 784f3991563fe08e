namespace LorbeRel.Core.Interfaces.Startup;

/// <summary>
/// The same start-up step under its older namespace; the start runs it with the others.
/// </summary>
public interface IBeforeShutdown : LorbeRel.Core.Contracts.Interfaces.Startup.IBeforeShutdown
{
}
