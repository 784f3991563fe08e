/*
 * A content control that adds only a State dependency property, registered without metadata, for
 * styles and templates to bind or trigger on.
 */
using System.Windows;
using System.Windows.Controls;

namespace LorbeRel.Views.Servers.Controls;

public class ConnectionRing : ContentControl
{
    public static readonly DependencyProperty StateProperty = DependencyProperty.Register(nameof(State), typeof(ConnectionRingState), typeof(ConnectionRing));

    public ConnectionRingState State
    {
        get => (ConnectionRingState)GetValue(StateProperty);
        set => SetValue(StateProperty, value);
    }
}
