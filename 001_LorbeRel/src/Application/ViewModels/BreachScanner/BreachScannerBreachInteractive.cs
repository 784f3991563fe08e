namespace LorbeRel.Application.ViewModels.BreachScanner;

/// <summary>
/// A breach the user can act on from the list.
/// </summary>
public class BreachScannerBreachInteractive
{
    public string Description { get; init; }
}
