/*
 * Code-behind that only loads the layout defined in the view's XAML.
 */
using System.Windows.Controls;

namespace LorbeRel.NewViews.Shell
{
    public partial class MainScreenTabView : UserControl
    {
        public MainScreenTabView()
        {
            InitializeComponent();
        }
    }
}
