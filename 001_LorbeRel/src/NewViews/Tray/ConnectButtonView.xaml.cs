/*
 * Code-behind for the connect button control, adding a bindable ConnectButtonRadius thickness for
 * its XAML to use.
 */
using System.Windows;
using System.Windows.Controls;

namespace LorbeRel.NewViews.Tray;

public partial class ConnectButtonView : UserControl
{
    /// <summary>
    /// Registered with a default of 14 on every side, used when nothing binds or sets it.
    /// </summary>
    public static readonly DependencyProperty ConnectButtonRadiusProperty = DependencyProperty.Register(
        nameof(ConnectButtonRadius), typeof(Thickness), typeof(ConnectButtonView), new PropertyMetadata(new Thickness(14)));

    public Thickness ConnectButtonRadius
    {
        get => (Thickness)GetValue(ConnectButtonRadiusProperty);
        set => SetValue(ConnectButtonRadiusProperty, value);
    }

    public ConnectButtonView()
    {
        InitializeComponent();
    }
}
