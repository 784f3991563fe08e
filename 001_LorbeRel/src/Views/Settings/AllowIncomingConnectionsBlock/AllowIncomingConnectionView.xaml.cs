/*
 * Code-behind for the allow-incoming-connections settings view; its constructor only loads the
 * XAML markup.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.Settings.AllowIncomingConnectionsBlock;

public partial class AllowIncomingConnectionView : UserControl
{
    public AllowIncomingConnectionView()
    {
        InitializeComponent();
    }
}
