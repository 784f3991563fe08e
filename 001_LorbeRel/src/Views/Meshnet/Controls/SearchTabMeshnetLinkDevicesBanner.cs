/*
 * A lookless WPF banner control that carries an async command as a dependency property for XAML
 * bindings. Its static constructor overrides the default style key, so the control's template
 * comes from a style keyed to this type.
 */
using System.Windows;
using System.Windows.Controls;
using CommunityToolkit.Mvvm.Input;

namespace LorbeRel.Views.Meshnet.Controls;

public class SearchTabMeshnetLinkDevicesBanner : Control
{
    public static readonly DependencyProperty ClickedCommandProperty =
        DependencyProperty.Register(nameof(ClickedCommand), typeof(IAsyncRelayCommand), typeof(SearchTabMeshnetLinkDevicesBanner));
    static SearchTabMeshnetLinkDevicesBanner()
    {
        DefaultStyleKeyProperty.OverrideMetadata(typeof(SearchTabMeshnetLinkDevicesBanner), new FrameworkPropertyMetadata(typeof(SearchTabMeshnetLinkDevicesBanner)));
    }

    public IAsyncRelayCommand ClickedCommand
    {
        get => (IAsyncRelayCommand)GetValue(ClickedCommandProperty);
        set => SetValue(ClickedCommandProperty, value);
    }
}
