using System.Windows.Controls;

namespace LorbeRel.Views.Meshnet
{
    /// <summary>
    /// Interaction logic for MeshnetDeprecatedView.xaml
    /// </summary>
    public partial class MeshnetDeprecatedView : UserControl
    {
        /// <summary>
        /// Loads the XAML markup; there is no behaviour in code-behind.
        /// </summary>
        public MeshnetDeprecatedView()
        {
            InitializeComponent();
        }
    }
}
