/*
 * Mirrors the main window's state into a WindowState dependency property that the header's XAML
 * can bind to. Once initialized, it copies the current state and then follows every StateChanged
 * of the main window.
 */
using System;
using System.Windows;

namespace LorbeRel.Views.Header;

public partial class HeaderBarView
{
    /// <summary>
    /// Stays Normal if no main window existed at initialization, because then no state-change
    /// tracking is set up.
    /// </summary>
    public static readonly DependencyProperty WindowStateProperty = DependencyProperty.Register(
        nameof(WindowState), typeof(WindowState), typeof(HeaderBarView), new PropertyMetadata(WindowState.Normal));

    public WindowState WindowState
    {
        get => (WindowState)GetValue(WindowStateProperty);
        set => SetValue(WindowStateProperty, value);
    }

    public HeaderBarView()
    {
        // Subscribed before InitializeComponent, so the handler is already attached when
        // initialization completes.
        Initialized += OnInitialized;
        InitializeComponent();
    }

    private void OnInitialized(object sender, EventArgs e)
    {
        if (System.Windows.Application.Current.MainWindow is null)
            return;

        WindowState = System.Windows.Application.Current.MainWindow.WindowState;
        System.Windows.Application.Current.MainWindow.StateChanged += MainWindowOnStateChanged;
    }

    private void MainWindowOnStateChanged(object sender, EventArgs e)
    {
        if (System.Windows.Application.Current.MainWindow is null)
            return;

        WindowState = System.Windows.Application.Current.MainWindow.WindowState;
    }
}
