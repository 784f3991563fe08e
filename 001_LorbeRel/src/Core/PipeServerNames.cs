namespace LorbeRel.Core;

/// <summary>
/// Names of the app's own pipes.
/// </summary>
public static class PipeServerNames
{
    /// <summary>
    /// The running app's pipe that later launches hand their arguments to.
    /// </summary>
    public const string BridaLiaServerBaseNameSelf = "LorbeRel.BridaLia.Self";
}
