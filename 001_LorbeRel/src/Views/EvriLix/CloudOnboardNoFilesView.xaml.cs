/*
 * Code-behind for a WPF user control; its constructor only loads the XAML markup.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.EvriLix;

public partial class CloudOnboardNoFilesView : UserControl
{
    public CloudOnboardNoFilesView()
    {
        InitializeComponent();
    }
}
