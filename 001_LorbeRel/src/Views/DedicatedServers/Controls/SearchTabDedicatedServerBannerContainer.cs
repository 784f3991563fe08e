/*
 * Lookless WPF control for the search-tab dedicated server banner. It exposes a banner state and
 * two click commands as dependency properties, so its default template can bind to them and choose
 * which banner to show. The control holds no logic of its own; all of its look comes from the
 * style keyed by its type.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using LorbeRel.Application.ViewModels.DedicatedServers;

namespace LorbeRel.Views.DedicatedServers.Controls;

public class SearchTabDedicatedServerBannerContainer : Control
{
    public static readonly DependencyProperty StateProperty = DependencyProperty.Register(nameof(State), typeof(DedicatedServerBannerState), typeof(SearchTabDedicatedServerBannerContainer), new PropertyMetadata());
    public static readonly DependencyProperty UpsellClickedCommandProperty = DependencyProperty.Register(nameof(UpsellClickedCommand), typeof(ICommand), typeof(SearchTabDedicatedServerBannerContainer), new PropertyMetadata());
    public static readonly DependencyProperty SetupClickedCommandProperty = DependencyProperty.Register(nameof(SetupClickedCommand), typeof(ICommand), typeof(SearchTabDedicatedServerBannerContainer), new PropertyMetadata());

    /// <summary>
    /// Overriding the default style key makes WPF look up this control's template under its own
    /// type rather than Control's, without which the control would render nothing.
    /// </summary>
    static SearchTabDedicatedServerBannerContainer()
    {
        DefaultStyleKeyProperty.OverrideMetadata(typeof(SearchTabDedicatedServerBannerContainer), new FrameworkPropertyMetadata(typeof(SearchTabDedicatedServerBannerContainer)));
    }

    /// <summary>
    /// Bindings, styles and templates read and write through the property system directly, so these
    /// wrappers must stay bare GetValue/SetValue calls; added logic would be bypassed.
    /// </summary>
    public DedicatedServerBannerState State
    {
        get => (DedicatedServerBannerState)GetValue(StateProperty);
        set => SetValue(StateProperty, value);
    }

    public ICommand UpsellClickedCommand
    {
        get => (ICommand)GetValue(UpsellClickedCommandProperty);
        set => SetValue(UpsellClickedCommandProperty, value);
    }

    public ICommand SetupClickedCommand
    {
        get => (ICommand)GetValue(SetupClickedCommandProperty);
        set => SetValue(SetupClickedCommandProperty, value);
    }
}
