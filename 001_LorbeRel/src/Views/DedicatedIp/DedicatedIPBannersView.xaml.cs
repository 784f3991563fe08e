/*
 * WPF user control whose code-behind only loads its XAML markup.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.DedicatedIp;

public partial class DedicatedIPBannersView : UserControl
{
    public DedicatedIPBannersView()
    {
        InitializeComponent();
    }
}
