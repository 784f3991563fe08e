/*
 * Code-behind for the network flush panel; loads its XAML layout through InitializeComponent.
 */
using System.Windows.Controls;
namespace LorbeRel.DiagnosticsTool.Views;
public partial class NetworkFlushView : UserControl
{
    public NetworkFlushView()
    {
        InitializeComponent();
    }
}
