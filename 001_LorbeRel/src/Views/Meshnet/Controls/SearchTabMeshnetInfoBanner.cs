/*
 * A lookless WPF control that holds an async command in a dependency property so markup can bind
 * to it. The static constructor keys its default style to this type, so its look comes from a
 * theme style.
 */
using System.Windows;
using System.Windows.Controls;
using CommunityToolkit.Mvvm.Input;

namespace LorbeRel.Views.Meshnet.Controls;

public class SearchTabMeshnetInfoBanner : Control
{
    public static readonly DependencyProperty ClickedCommandProperty =
        DependencyProperty.Register(nameof(ClickedCommand), typeof(IAsyncRelayCommand), typeof(SearchTabMeshnetInfoBanner));
    static SearchTabMeshnetInfoBanner()
    {
        DefaultStyleKeyProperty.OverrideMetadata(typeof(SearchTabMeshnetInfoBanner), new FrameworkPropertyMetadata(typeof(SearchTabMeshnetInfoBanner)));
    }

    public IAsyncRelayCommand ClickedCommand
    {
        get => (IAsyncRelayCommand)GetValue(ClickedCommandProperty);
        set => SetValue(ClickedCommandProperty, value);
    }
}
