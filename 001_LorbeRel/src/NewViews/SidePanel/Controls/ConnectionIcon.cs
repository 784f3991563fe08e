/*
 * Templated control that shows a connection icon with an optional flag and a tooltip. Its style
 * comes from the theme entry keyed to this type. When its template has a Grid named RootPanel,
 * tooltip opening and closing on that panel are re-raised as the bubbling Opening and Closing
 * routed events, so ancestors can react. PanelPlacementCalculator is hooked to tooltip opening on
 * both the control and the panel.
 */
using System.Windows;
using System.Windows.Controls;
using Melranex.UI.Controls.Controls.Icons;
using Melranex.UI.Controls.Helpers;

namespace LorbeRel.NewViews.SidePanel.Controls
{
    public class ConnectionIcon : Control
    {
        /// <summary>
        /// Must match the x:Name of the Grid in the control template; if it does not, Opening and
        /// Closing are never raised.
        /// </summary>
        private const string PanelName = "RootPanel";

        public static readonly DependencyProperty IconProperty =
            DependencyProperty.Register("Icon", typeof(IconTypes),
                typeof(ConnectionIcon), new PropertyMetadata(IconTypes.Debug));

        public static readonly DependencyProperty FlagProperty =
            DependencyProperty.Register("Flag", typeof(FlagIconType),
                typeof(ConnectionIcon), new PropertyMetadata(FlagIconType.None));

        /// <summary>
        /// Typed as object so the tooltip can hold plain text or any element content.
        /// </summary>
        public static readonly DependencyProperty TooltipTextProperty =
            DependencyProperty.Register("TooltipText", typeof(object),
                typeof(ConnectionIcon), new PropertyMetadata(null));

        public static readonly RoutedEvent OpeningEvent = EventManager.RegisterRoutedEvent(
            nameof(Opening), RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ConnectionIcon));
        public static readonly RoutedEvent ClosingEvent = EventManager.RegisterRoutedEvent(
            nameof(Closing), RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ConnectionIcon));

        public static readonly DependencyProperty ShowFlagProperty = DependencyProperty.Register(
            "ShowFlag", typeof(bool), typeof(ConnectionIcon), new PropertyMetadata(false));

        /// <summary>
        /// Makes the control look up its default style by its own type, so the theme supplies its
        /// template.
        /// </summary>
        static ConnectionIcon()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ConnectionIcon),
                new FrameworkPropertyMetadata(typeof(ConnectionIcon)));
        }

        public IconTypes Icon
        {
            get => (IconTypes)GetValue(IconProperty);
            set => SetValue(IconProperty, value);
        }

        public FlagIconType Flag
        {
            get => (FlagIconType)GetValue(FlagProperty);
            set => SetValue(FlagProperty, value);
        }

        public object TooltipText
        {
            get => GetValue(TooltipTextProperty);
            set => SetValue(TooltipTextProperty, value);
        }

        public event RoutedEventHandler Closing
        {
            add => AddHandler(ClosingEvent, value);
            remove => RemoveHandler(ClosingEvent, value);
        }

        public event RoutedEventHandler Opening
        {
            add => AddHandler(OpeningEvent, value);
            remove => RemoveHandler(OpeningEvent, value);
        }

        public bool ShowFlag
        {
            get => (bool)GetValue(ShowFlagProperty);
            set => SetValue(ShowFlagProperty, value);
        }

        /// <summary>
        /// The template's named parts exist only from here on, which is why the panel is located
        /// and wired in this override.
        /// </summary>
        public override void OnApplyTemplate()
        {
            ToolTipOpening += PanelPlacementCalculator.OnToolTipOpening;

            if (Template.FindName(PanelName, this) is Grid panel)
            {
                panel.ToolTipOpening += PanelPlacementCalculator.OnToolTipOpening;
                // Added after the placement handler, so Opening is raised once placement has been
                // computed for this tooltip.
                panel.ToolTipOpening += (sender, args) =>
                {
                    RaiseEvent(new RoutedEventArgs(OpeningEvent));
                };

                panel.ToolTipClosing += (sender, args) =>
                {
                    RaiseEvent(new RoutedEventArgs(ClosingEvent));
                };
            }

            base.OnApplyTemplate();
        }
    }
}
