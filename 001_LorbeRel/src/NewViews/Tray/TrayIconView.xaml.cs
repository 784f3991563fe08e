/*
 * Wires the tray icon to its view model and builds the popup shown from the tray. The view model
 * is located and set as DataContext at construction. On first load, the view model's notification
 * and close events are hooked to balloon-tip display. Balloon clicks are hooked to opening the
 * app, and the popup view is created and activated. Later theme-change messages rebuild the popup,
 * so it picks up the new theme.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using Caliburn.Micro;
using Hardcodet.Wpf.TaskbarNotification;
using LorbeRel.Application.Core.Services.Theming;
using LorbeRel.Application.Core.ViewModels.Tray;
using LorbeRel.Core.Models.Tray;

namespace LorbeRel.NewViews.Tray;

public partial class TrayIconView: IHandle<ThemeChangedMessage>
{
    public TrayIconView()
    {
        // Set before InitializeComponent so bindings in the XAML resolve against the located view
        // model from the start.
        DataContext = ViewModelLocator.LocateForView(this);
        InitializeComponent();
        Loaded += OnLoaded;
    }

    private void CreatePopupView()
    {
        var popupView = IoC.Get<TrayPopupView>();
        popupView.CloseClicked += ClosePopup;
        popupView.CloseRequested += ClosePopup;
        // Both close events from the popup view lead to ClosePopup, which closes the resolved tray
        // popup.
        TrayPopup = BootstrapView(popupView, IoC.Get<TrayPopupViewModel>());
    }

    private void OnLoaded(object sender, RoutedEventArgs e)
    {
        var viewModel = (TrayIconViewModel)DataContext;
        viewModel.TrayNotificationRequested += ShowBalloon;
        viewModel.PopupCloseRequested += CloseBalloon;
        TrayBalloonTipClicked += (_, _) => viewModel.OpenApp();
        CreatePopupView();

        // Unsubscribing here means the event wiring and the popup creation run once, even if
        // Loaded is raised again.
        Loaded -= OnLoaded;
    }

    private void ShowBalloon(object sender, TrayNotificationEventArgs e)
    {
        ShowBalloonTip(e.Notification.Title, e.Notification.Content, BalloonIcon.Info);
    }

    private void CloseBalloon(object sender, EventArgs e)
    {
        CloseBalloon();
    }

    private void ClosePopup(object sender, EventArgs e)
    {
        TrayPopupResolved.IsOpen = false;
    }

    private static UIElement BootstrapView(FrameworkElement view, Screen screen)
    {
        // The view gets its screen as DataContext before activation is started; the activation
        // task is not awaited.
        view.DataContext = screen;
        ((IActivate)screen).ActivateAsync();
        return view;
    }

    public Task HandleAsync(ThemeChangedMessage message, CancellationToken cancellationToken)
    {
        // A fresh popup view and view model replace the current TrayPopup, so it is rebuilt under
        // the new theme.
        CreatePopupView();
        return Task.CompletedTask;
    }
}
