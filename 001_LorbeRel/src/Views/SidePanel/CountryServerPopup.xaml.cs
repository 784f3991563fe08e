using System.Windows.Controls;

namespace LorbeRel.Views.SidePanel;

/// <summary>
/// Interaction logic for CountryServerPopupView.xaml
/// </summary>
public partial class CountryServerPopupView
{
    /// <summary>
    /// No base type here; the UserControl root in the XAML supplies it.
    /// </summary>
    public CountryServerPopupView()
    {
        InitializeComponent();
    }
}
