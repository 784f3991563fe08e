/*
 * Partial WPF user control; the XAML half supplies all its visible content.
 */
namespace LorbeRel.Views.Settings
{
    using System.Windows.Controls;

    public partial class DiagnosticsView : UserControl
    {
        public DiagnosticsView()
        {
            this.InitializeComponent();
        }
    }
}
