using System.Windows.Controls;

namespace LorbeRel.Views.Settings.Connection;

/// <summary>
/// Interaction logic for DnsSettingView.xaml
/// </summary>
public partial class DnsSettingView
{
    public DnsSettingView()
    {
        // InitializeComponent loads the XAML; named fields are null before this call.
        InitializeComponent();
    }
}
