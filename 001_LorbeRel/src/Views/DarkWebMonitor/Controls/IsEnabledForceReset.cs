/*
 * Defines a content container whose IsEnabled metadata is overridden so that the value defaults to
 * true.
 */
using System.Windows;
using System.Windows.Controls;
using Melranex.UI.Controls.Controls.Bars;

namespace LorbeRel.Views.DarkWebMonitor.Controls
{
    [ControlBarControl]
    public class IsEnabledForceReset : ContentControl
    {
        static IsEnabledForceReset()
        {
            // The coerce callback returns the incoming value unchanged, so IsEnabled keeps
            // whatever was set rather than being coerced to follow a disabled ancestor.
            IsEnabledProperty.OverrideMetadata(
                typeof(IsEnabledForceReset),
                new UIPropertyMetadata(true, (_, _) => { }, (_, x) => x));
        }
    }
}
