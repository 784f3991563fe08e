/*
 * Lookless WPF control for the dedicated server setup banner, exposing one command dependency
 * property for its template to invoke on click. The static constructor points WPF at the style
 * keyed by this type.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace LorbeRel.Views.DedicatedServers.Controls;

public class SearchTabDedicatedServerSetupBanner : Control
{
    public static readonly DependencyProperty ClickedCommandProperty = DependencyProperty.Register(nameof(ClickedCommand), typeof(ICommand), typeof(SearchTabDedicatedServerSetupBanner), new PropertyMetadata());

    static SearchTabDedicatedServerSetupBanner()
    {
        // Without this override, the default style for Control would apply and the banner would
        // have no template.
        DefaultStyleKeyProperty.OverrideMetadata(typeof(SearchTabDedicatedServerSetupBanner), new FrameworkPropertyMetadata(typeof(SearchTabDedicatedServerSetupBanner)));
    }

    public ICommand ClickedCommand
    {
        get => (ICommand)GetValue(ClickedCommandProperty);
        set => SetValue(ClickedCommandProperty, value);
    }
}
