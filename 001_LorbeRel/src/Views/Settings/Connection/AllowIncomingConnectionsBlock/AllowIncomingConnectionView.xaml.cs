/*
 * Code-behind for the allow-incoming-connections view; loads its XAML layout.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.Settings.Connection.AllowIncomingConnectionsBlock;

public partial class AllowIncomingConnectionView
{
    public AllowIncomingConnectionView()
    {
        InitializeComponent();
    }
}
