namespace LorbeRel.Views.Map.Controls;

/// <summary>
/// Defines state mode of zoom and pan control
/// </summary>
internal enum ZoomPanMouseHandlingMode
{
    /// <summary>
    /// Default state: no mouse drag is in progress.
    /// </summary>
    None,
    Panning,
    Zooming
}
