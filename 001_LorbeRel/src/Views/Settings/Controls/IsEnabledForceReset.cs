/*
 * Keeps IsEnabled at whatever value is set on this control, ignoring disabled ancestors, so its
 * content can stay usable inside a disabled container.
 */
using System.Windows;
using System.Windows.Controls;
using Melranex.UI.Controls.Controls.Bars;

namespace LorbeRel.Views.Settings.Controls;

[ControlBarControl]
public class IsEnabledForceReset : ContentControl
{
    static IsEnabledForceReset()
    {
        // The identity coerce callback replaces WPF's parent-based coercion; the default stays
        // true.
        UIElement.IsEnabledProperty.OverrideMetadata(
            typeof(IsEnabledForceReset),
            new UIPropertyMetadata(
                true,
                (_, _) => { },
                (_, x) => x));
    }
}
