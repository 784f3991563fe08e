using System.Windows;
using System.Windows.Controls;

namespace LorbeRel.Views.Servers.Controls
{
    /// <summary>
    /// Interaction logic for LoadingSpinner.xaml
    /// </summary>
    public partial class LoadingSpinner : UserControl
    {
        /// <summary>
        /// Code-behind for the spinner. The animation is defined in the XAML.
        /// </summary>
        public LoadingSpinner()
        {
            InitializeComponent();
        }
    }
}
