/*
 * WPF user control driven entirely by XAML; construction just builds its markup.
 */
namespace LorbeRel.NewViews.SecurityScore;

using System.Windows.Controls;

public partial class SecurityScoreConductorView : UserControl
{
    public SecurityScoreConductorView()
    {
        InitializeComponent();
    }
}
