namespace LorbeRel.Core.Interfaces;

/// <summary>
/// The shell's UI dispatcher under its older name; UiDispatcher is both.
/// </summary>
public interface IDispatcher : BrareVan.LorbeRel.Shell.Abstractions.Dispatchers.IDispatcher
{
}
