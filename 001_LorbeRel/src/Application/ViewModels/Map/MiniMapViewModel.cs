using System;
using System.Threading.Tasks;
using Caliburn.Micro;
using LorbeRel.Application.ViewModels.Map.Messages;

namespace LorbeRel.Application.ViewModels.Map;

/// <summary>
/// The small map. Its view, once loaded, sets the delegates that move the map to a point, animated or at once.
/// </summary>
public class MiniMapViewModel : Screen
{
    public Func<AnimatedPanToPointRequest, Task>? AnimatedPanToPointRequested { get; set; }

    public Func<PanToPointRequest, Task>? PanToPointRequested { get; set; }
}
