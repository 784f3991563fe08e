/*
 * WPF user control code-behind; its content comes entirely from XAML markup.
 */
namespace LorbeRel.Views.Settings
{
    using System.Windows.Controls;

    public partial class AnonymousDataControlView : UserControl
    {
        public AnonymousDataControlView()
        {
            this.InitializeComponent();
        }
    }
}
