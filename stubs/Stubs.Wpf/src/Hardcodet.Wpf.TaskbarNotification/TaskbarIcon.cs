// Stands in for Hardcodet.NotifyIcon.Wpf (not served): the tray icon element. No shell icon here: the tray popup and balloon tips are WPF popups.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Hardcodet.Wpf.TaskbarNotification
{
    public class TaskbarIcon : FrameworkElement
    {
        public static readonly DependencyProperty TrayPopupProperty =
            DependencyProperty.Register(nameof(TrayPopup), typeof(UIElement), typeof(TaskbarIcon), new PropertyMetadata(null, OnTrayPopupChanged));

        public static readonly RoutedEvent TrayBalloonTipClickedEvent =
            EventManager.RegisterRoutedEvent(nameof(TrayBalloonTipClicked), RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(TaskbarIcon));

        private Popup _balloon;

        public UIElement TrayPopup
        {
            get => (UIElement)GetValue(TrayPopupProperty);
            set => SetValue(TrayPopupProperty, value);
        }

        /// <summary>
        /// The popup that shows TrayPopup (TrayPopup itself when it is one).
        /// </summary>
        public Popup TrayPopupResolved { get; private set; }

        public event RoutedEventHandler TrayBalloonTipClicked
        {
            add => AddHandler(TrayBalloonTipClickedEvent, value);
            remove => RemoveHandler(TrayBalloonTipClickedEvent, value);
        }

        /// <summary>
        /// The symbol argument is unused in this stub, while Hardcodet's TaskbarIcon shows it as
        /// the balloon's system icon.
        /// </summary>
        public void ShowBalloonTip(string title, string message, BalloonIcon symbol)
        {
            CloseBalloon();
            var text = new TextBlock { Text = title + "\n" + message, Background = System.Windows.SystemColors.InfoBrush };
            text.MouseLeftButtonUp += (_, _) => RaiseEvent(new RoutedEventArgs(TrayBalloonTipClickedEvent, this));
            _balloon = new Popup { Child = text, Placement = PlacementMode.Mouse, StaysOpen = true, IsOpen = true };
        }

        public void CloseBalloon()
        {
            if (_balloon != null)
            {
                _balloon.IsOpen = false;
                _balloon = null;
            }
        }

        /// <summary>
        /// Nothing in this stub opens TrayPopupResolved, whereas Hardcodet's icon opens it on the
        /// tray click chosen by its PopupActivation setting.
        /// </summary>
        private static void OnTrayPopupChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var icon = (TaskbarIcon)d;
            if (icon.TrayPopupResolved != null)
            {
                icon.TrayPopupResolved.IsOpen = false;
                icon.TrayPopupResolved.Child = null;
            }

            icon.TrayPopupResolved = e.NewValue as Popup
                ?? (e.NewValue is UIElement child ? new Popup { Child = child, Placement = PlacementMode.Mouse, StaysOpen = false } : null);
        }
    }
}
