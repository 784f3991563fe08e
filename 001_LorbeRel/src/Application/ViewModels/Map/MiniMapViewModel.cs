using System;
using System.Threading.Tasks;
using System.Windows;
using Caliburn.Micro;
using LorbeRel.Application.ViewModels.Map.Messages;

namespace LorbeRel.Application.ViewModels.Map;

/// <summary>
/// The small map: pans to a point (e.g. the connected server's location) through the delegates its view sets once loaded.
/// </summary>
public class MiniMapViewModel : Screen
{
    public Func<AnimatedPanToPointRequest, Task>? AnimatedPanToPointRequested { get; set; }

    public Func<PanToPointRequest, Task>? PanToPointRequested { get; set; }

    /// <summary>Moves the map to the point, animated or at once; before the view is loaded there is nothing to move.</summary>
    public Task PanTo(Point point, bool animated)
    {
        var request = animated
            ? AnimatedPanToPointRequested?.Invoke(new AnimatedPanToPointRequest(point))
            : PanToPointRequested?.Invoke(new PanToPointRequest(point));

        return request ?? Task.CompletedTask;
    }
}
