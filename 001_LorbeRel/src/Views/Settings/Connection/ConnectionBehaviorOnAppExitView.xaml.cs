/*
 * Code-behind for the connection-on-app-exit settings view; the constructor just loads its XAML
 * markup.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.Settings.Connection;

public partial class ConnectionBehaviorOnAppExitView : UserControl
{
    public ConnectionBehaviorOnAppExitView()
    {
        InitializeComponent();
    }
}
