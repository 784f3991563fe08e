/*
 * Code-behind for the service dump panel; loads its XAML layout through InitializeComponent.
 */
using System.Windows.Controls;
namespace LorbeRel.DiagnosticsTool.Views
{
    public partial class ServiceDumpView : UserControl
    {
        public ServiceDumpView()
        {
            InitializeComponent();
        }
    }
}
