using System.Windows.Controls;

namespace LorbeRel.Views.Servers.ServerList;

/// <summary>
/// Interaction logic for SearchServerListView.xaml
/// </summary>
public partial class SearchServerListView : UserControl
{
    public SearchServerListView()
    {
        InitializeComponent();
    }
}
