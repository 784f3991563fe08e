using System.Windows.Controls;

namespace LorbeRel.Views.Settings.Connection;

/// <summary>
/// Interaction logic for TrustedWifiView.xaml
/// </summary>
public partial class TrustedWifiView
{
    public TrustedWifiView()
    {
        // InitializeComponent builds the XAML tree; named elements are unset before it runs.
        InitializeComponent();
    }
}
