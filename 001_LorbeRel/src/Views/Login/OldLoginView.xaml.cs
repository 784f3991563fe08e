/*
 * Code-behind that only loads the XAML-defined login view.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.Login
{
    public partial class OldLoginView : UserControl
    {
        public OldLoginView()
        {
            InitializeComponent();
        }
    }
}
