/*
 * Code-behind for a FlatWindow-derived window; the constructor loads its XAML, which defines all
 * visible content.
 */
using LorbeRelControls.Buttons;
using LorbeRelControls.Windows;

namespace LorbeRel.Views.ServerUnavailable
{
    /// <summary>
    ///     Interaction logic for ReconnectModalView.xaml
    /// </summary>
    public partial class ReconnectModalView : FlatWindow
    {
        public ReconnectModalView()
        {
            InitializeComponent();
        }
    }
}
