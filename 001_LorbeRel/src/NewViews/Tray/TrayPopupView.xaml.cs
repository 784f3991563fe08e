using System;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Input;
using LorbeRel.Views.Tray;

namespace LorbeRel.NewViews.Tray;

/// <summary>
/// The popup the tray icon opens; it asks the icon to close it.
/// </summary>
public partial class TrayPopupView : UserControl
{
    public TrayPopupView()
    {
        InitializeComponent();
    }

    public event EventHandler? CloseClicked;

    public event EventHandler? CloseRequested;

    protected override AutomationPeer OnCreateAutomationPeer() => new TrayPopupViewAutomationPeer(this);

    private void OnKeyDown(object sender, KeyEventArgs e)
    {
        if (e.Key == Key.Escape)
        {
            CloseRequested?.Invoke(this, EventArgs.Empty);
        }
    }
}
