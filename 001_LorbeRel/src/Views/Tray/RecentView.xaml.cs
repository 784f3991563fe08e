/*
 * Backs a WPF user control whose content is defined in markup.
 */
namespace LorbeRel.Views.Tray
{
    using System.Windows.Controls;

    public partial class RecentView : UserControl
    {
        public RecentView()
        {
            // Builds the XAML-declared content; without it the control stays empty.
            InitializeComponent();
        }
    }
}
