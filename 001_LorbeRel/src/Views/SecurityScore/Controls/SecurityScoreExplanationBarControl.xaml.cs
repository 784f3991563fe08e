/*
 * Code-behind for a XAML user control; its constructor just loads the markup.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.SecurityScore.Controls;

public partial class SecurityScoreExplanationBarControl : UserControl
{
    public SecurityScoreExplanationBarControl()
    {
        InitializeComponent();
    }
}
