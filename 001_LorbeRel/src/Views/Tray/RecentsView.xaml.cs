/*
 * Backs a WPF user control whose visuals come entirely from markup.
 */
namespace LorbeRel.Views.Tray
{
    using System.Windows.Controls;

    public partial class RecentsView : UserControl
    {
        public RecentsView()
        {
            // Loads the control's XAML layout and wires its named elements.
            InitializeComponent();
        }
    }
}
