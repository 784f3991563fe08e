namespace LorbeRel.Core.Contracts.Interfaces.Startup;

public interface IStartupArgsParser
{
    /// <summary>
    /// Reads the options of T from the arguments; null when they do not parse.
    /// </summary>
    T Parse<T>(string[] args) where T : class, new();
}
