using System.Windows;

namespace LorbeRel.Application.ViewModels.Map.Messages;

/// <summary>
/// Asks the map to move so the point is in view.
/// </summary>
public record PanToPointRequest(Point Point);
