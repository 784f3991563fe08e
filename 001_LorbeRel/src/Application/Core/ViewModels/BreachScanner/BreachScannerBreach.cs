namespace LorbeRel.Application.Core.ViewModels.BreachScanner;

/// <summary>
/// A breach the scanner found for the user's data.
/// </summary>
public class BreachScannerBreach
{
    public string Description { get; init; }
}
