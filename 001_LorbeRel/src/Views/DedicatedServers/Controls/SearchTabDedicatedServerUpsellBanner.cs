/*
 * Lookless WPF control for the dedicated server upsell banner, exposing one command dependency
 * property for its template to invoke on click. The static constructor points WPF at the style
 * keyed by this type.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace LorbeRel.Views.DedicatedServers.Controls;

public class SearchTabDedicatedServerUpsellBanner : Control
{
    public static readonly DependencyProperty ClickedCommandProperty = DependencyProperty.Register(nameof(ClickedCommand), typeof(ICommand), typeof(SearchTabDedicatedServerUpsellBanner), new PropertyMetadata());

    static SearchTabDedicatedServerUpsellBanner()
    {
        // Without this override, the default style for Control would apply and the banner would
        // have no template.
        DefaultStyleKeyProperty.OverrideMetadata(typeof(SearchTabDedicatedServerUpsellBanner), new FrameworkPropertyMetadata(typeof(SearchTabDedicatedServerUpsellBanner)));
    }

    public ICommand ClickedCommand
    {
        get => (ICommand)GetValue(ClickedCommandProperty);
        set => SetValue(ClickedCommandProperty, value);
    }
}
