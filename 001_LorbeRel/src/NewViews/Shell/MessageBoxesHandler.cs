/*
 * Builds each OK dialog fresh on the UI thread. The window comes from the Autofac scope, and its
 * content is a message and a button that closes the window.
 */
using System.Windows.Controls;
using Autofac;
using LorbeRel.Core.Interfaces;
using LorbeRel.Core.Interfaces.MessageBoxes;
using LorbeRelControls.Windows;

namespace LorbeRel.NewViews.Shell;

/// <summary>
/// Shows the app's OK dialogs in a BrowserOpenFailureWindow on the UI thread.
/// </summary>
public class MessageBoxesHandler : IMessageBoxesHandler
{
    private readonly ILifetimeScope _scope;
    private readonly IDispatcher _dispatcher;

    public MessageBoxesHandler(ILifetimeScope scope, IDispatcher dispatcher)
    {
        _scope = scope;
        _dispatcher = dispatcher;
    }

    public void ShowOkDialog(string title, string message, string buttonText, bool isTopmost, bool waitForClose)
    {
        // All window work runs inside the dispatcher call because WPF windows must be created and
        // shown on the UI thread.
        _dispatcher.Invoke(() =>
        {
            var window = _scope.Resolve<BrowserOpenFailureWindow>();
            var button = new Button { Content = buttonText };
            button.Click += (_, _) => window.Close();
            window.Title = title;
            // This replaces whatever content the resolved window had, so only the message and the
            // button are shown.
            window.Content = new StackPanel { Children = { new TextBlock { Text = message }, button } };
            window.Topmost = isTopmost;
            // With waitForClose the window is modal, and ShowDialog blocks inside the dispatcher
            // callback until the window is closed; otherwise Show returns at once.
            if (waitForClose)
            {
                window.ShowDialog();
            }
            else
            {
                window.Show();
            }
        });
    }
}
