/*
 * Code-behind for a WPF user control whose layout comes entirely from its XAML.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.SecurityScore.Features
{
    public partial class FileProtectionScoreView : UserControl
    {
        public FileProtectionScoreView()
        {
            InitializeComponent();
        }
    }
}
