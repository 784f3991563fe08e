// Stands in for ToastNotifications (not served): shows messages in a borderless window in a corner of the parent window; closes each after its lifetime, the oldest past the maximum count.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using ToastNotifications.Core;
using ToastNotifications.Lifetime.Clear;

namespace ToastNotifications
{
    public class Notifier : IDisposable
    {
        private readonly NotifierConfiguration _configuration = new();
        private readonly List<INotification> _notifications = new();
        private readonly StackPanel _panel = new();
        private Window _window;

        public Notifier(Action<NotifierConfiguration> configureAction)
        {
            configureAction(_configuration);
        }

        public void Notify<TMessage>(Func<TMessage> createMessage) where TMessage : INotification
        {
            _configuration.Dispatcher.Invoke(() =>
            {
                var notification = createMessage();
                _notifications.Add(notification);
                _panel.Children.Add(notification.DisplayPart);
                notification.Bind(Remove);
                ShowWindow();

                var supervisor = _configuration.LifetimeSupervisor;
                if (supervisor == null)
                {
                    return;
                }

                while (_notifications.Count > supervisor.MaximumNotificationCount.Count)
                {
                    _notifications[0].Close();
                }

                if (supervisor.NotificationLifetime > TimeSpan.Zero)
                {
                    var timer = new DispatcherTimer(supervisor.NotificationLifetime, DispatcherPriority.Normal, (sender, _) =>
                    {
                        // A message under the mouse stays while FreezeOnMouseEnter is set.
                        if (notification.Options.FreezeOnMouseEnter == true && notification.DisplayPart.IsMouseOver)
                        {
                            return;
                        }

                        ((DispatcherTimer)sender).Stop();
                        notification.Close();
                    }, _configuration.Dispatcher);
                    timer.Start();
                }
            });
        }

        public void ClearMessages(IClearStrategy clearStrategy)
        {
            _configuration.Dispatcher.Invoke(() =>
            {
                foreach (var notification in clearStrategy.GetNotificationsToRemove(_notifications).ToList())
                {
                    notification.Close();
                }
            });
        }

        public void Dispose()
        {
            ClearMessages(new ClearAll());
            _configuration.Dispatcher.Invoke(() => _window?.Close());
        }

        private void Remove(INotification notification)
        {
            _notifications.Remove(notification);
            _panel.Children.Remove(notification.DisplayPart);
            if (_notifications.Count == 0)
            {
                _window?.Hide();
            }
        }

        private void ShowWindow()
        {
            if (_window == null)
            {
                _window = new Window
                {
                    Content = _panel,
                    WindowStyle = WindowStyle.None,
                    AllowsTransparency = true,
                    Background = null,
                    ShowInTaskbar = false,
                    ShowActivated = false,
                    SizeToContent = SizeToContent.Height,
                    Topmost = _configuration.DisplayOptions.TopMost,
                    Width = _configuration.DisplayOptions.Width,
                    Owner = _configuration.PositionProvider?.ParentWindow
                };
                _window.SizeChanged += (_, _) => UpdatePosition();
                if (_window.Owner != null)
                {
                    _window.Owner.LocationChanged += (_, _) => UpdatePosition();
                    _window.Owner.SizeChanged += (_, _) => UpdatePosition();
                }
            }

            _window.Show();
            UpdatePosition();
        }

        private void UpdatePosition()
        {
            if (_configuration.PositionProvider == null)
            {
                return;
            }

            var position = _configuration.PositionProvider.GetPosition(_window.ActualWidth, _window.ActualHeight);
            _window.Left = position.X;
            _window.Top = position.Y;
        }
    }
}
