/*
 * Backs a WPF user control whose constructor just loads its XAML-defined layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace LorbeRel.Views.Settings.General
{
    public partial class LogoutView : UserControl
    {
        public LogoutView()
        {
            InitializeComponent();
        }
    }
}
