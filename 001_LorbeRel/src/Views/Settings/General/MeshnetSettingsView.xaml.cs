/*
 * WPF user control code-behind whose constructor only loads the XAML-defined layout.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.Settings.General
{
    public partial class MeshnetSettingsView : UserControl
    {
        public MeshnetSettingsView()
        {
            InitializeComponent();
        }
    }
}
