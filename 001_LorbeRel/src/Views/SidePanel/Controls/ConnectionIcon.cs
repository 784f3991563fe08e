namespace LorbeRel.Views.SidePanel.Controls;

using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using Melranex.UI.Controls.Controls.Accessibility;
using Melranex.UI.Controls.Controls.Icons;
using Melranex.UI.Controls.Helpers;

/// <summary>
/// Custom icon control.
/// </summary>
public class ConnectionIcon : Control
{
    /// <summary>
    /// The control template must name its root Grid this way. Without it, OnApplyTemplate attaches
    /// no panel handlers, and Opening and Closing never fire.
    /// </summary>
    private const string PanelName = "RootPanel";

    /// <summary>
    /// Icon property registration.
    /// </summary>
    public static readonly DependencyProperty IconProperty = DependencyProperty.Register(
        nameof(Icon),
        typeof(IconTypes),
        typeof(ConnectionIcon),
        new PropertyMetadata(IconTypes.Triangle));

    /// <summary>
    /// Flag property registration.
    /// </summary>
    public static readonly DependencyProperty FlagProperty = DependencyProperty.Register(
        nameof(Flag),
        typeof(FlagType),
        typeof(ConnectionIcon),
        new PropertyMetadata(FlagType.None));

    /// <summary>
    /// Tooltip text property registration.
    /// </summary>
    public static readonly DependencyProperty TooltipTextProperty = DependencyProperty.Register(
        nameof(TooltipText),
        typeof(object),
        typeof(ConnectionIcon),
        new PropertyMetadata(null));

    /// <summary>
    /// Opening event.
    /// </summary>
    public static readonly RoutedEvent OpeningEvent = EventManager.RegisterRoutedEvent(
        nameof(Opening),
        RoutingStrategy.Bubble,
        typeof(RoutedEventHandler),
        typeof(ConnectionIcon));

    /// <summary>
    /// Closing event.
    /// </summary>
    public static readonly RoutedEvent ClosingEvent = EventManager.RegisterRoutedEvent(
        nameof(Closing),
        RoutingStrategy.Bubble,
        typeof(RoutedEventHandler),
        typeof(ConnectionIcon));

    /// <summary>
    /// Show flag property registration.
    /// </summary>
    public static readonly DependencyProperty ShowFlagProperty = DependencyProperty.Register(
        nameof(ShowFlag),
        typeof(bool),
        typeof(ConnectionIcon),
        new PropertyMetadata(false));
    static ConnectionIcon()
    {
        // Makes WPF use the default style keyed to this type, so the control gets its own template
        // instead of the plain Control look.
        DefaultStyleKeyProperty.OverrideMetadata(typeof(ConnectionIcon), new FrameworkPropertyMetadata(typeof(ConnectionIcon)));
    }

    /// <summary>
    /// Gets or sets the icon.
    /// </summary>
    public IconTypes Icon
    {
        get
        {
            return (IconTypes)GetValue(IconProperty);
        }

        set
        {
            SetValue(IconProperty, value);
        }
    }

    /// <summary>
    /// Gets or sets the flag.
    /// </summary>
    public FlagType Flag
    {
        get
        {
            return (FlagType)GetValue(FlagProperty);
        }

        set
        {
            SetValue(FlagProperty, value);
        }
    }

    /// <summary>
    /// Gets or sets the text displayed on tooltip.
    /// </summary>
    public object TooltipText
    {
        // Typed as object so plain text or an element can be bound as tooltip content. Defaults to
        // null.
        get { return GetValue(TooltipTextProperty); }

        set
        {
            SetValue(TooltipTextProperty, value);
        }
    }

    /// <summary>
    /// Raised just before a tooltip is closed.
    /// </summary>
    public event RoutedEventHandler Closing
    {
        add
        {
            AddHandler(ClosingEvent, value);
        }

        remove
        {
            RemoveHandler(ClosingEvent, value);
        }
    }

    /// <summary>
    /// Raised just before a tooltip is opened.
    /// </summary>
    public event RoutedEventHandler Opening
    {
        add
        {
            AddHandler(OpeningEvent, value);
        }

        remove
        {
            RemoveHandler(OpeningEvent, value);
        }
    }

    /// <summary>
    /// Gets or sets a value indicating whether show flag.
    /// </summary>
    public bool ShowFlag
    {
        get { return (bool)GetValue(ShowFlagProperty); }

        set
        {
            SetValue(ShowFlagProperty, value);
        }
    }

    /// <inheritdoc/>
    public override void OnApplyTemplate()
    {
        // Placement is hooked on the control itself as well as on the panel, so a tooltip set on
        // either one is positioned.
        ToolTipOpening += PanelPlacementCalculator.OnToolTipOpening;
        // A template without a Grid under that name is tolerated. The icon still renders, but
        // Opening and Closing are never raised.
        if (Template.FindName(PanelName, this) is Grid panel)
        {
            panel.ToolTipOpening += PanelPlacementCalculator.OnToolTipOpening;
            // Added after the placement handler, so listeners to Opening run once placement for
            // this tooltip has been handled. The event is raised on this control, so it bubbles
            // with the icon as source.
            panel.ToolTipOpening += (object sender, ToolTipEventArgs args) => RaiseEvent(new RoutedEventArgs(OpeningEvent));
            panel.ToolTipClosing += (object sender, ToolTipEventArgs args) => RaiseEvent(new RoutedEventArgs(ClosingEvent));
        }

        base.OnApplyTemplate();
    }

    /// <summary>
    /// Returns class-specific System.Windows.Automation.Peers.AutomationPeer
    /// implementations for the Microsoft UI Automation infrastructure.
    /// </summary>
    /// <returns>
    /// The class-specific <see cref="AutomationPeer" /> subclass to return.
    /// </returns>
    protected override AutomationPeer OnCreateAutomationPeer()
    {
        return new GenericAutomationPeer(this);
    }
}
