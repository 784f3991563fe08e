namespace LorbeRel.Application.Core.Services.Theming;

/// <summary>
/// Told to the views through Caliburn's event aggregator after the app's theme changes, so they
/// rebuild what they cached.
/// </summary>
public class ThemeChangedMessage
{
}
