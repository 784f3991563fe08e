/*
 * Code-behind for a user control whose constructor does nothing but build the content declared in
 * its XAML markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace LorbeRel.Views.Dashboard.Connection.States
{
    /// <summary>
    /// Interaction logic for DisconnectedView.xaml
    /// </summary>
    public partial class DisconnectedView : UserControl
    {
        public DisconnectedView()
        {
            InitializeComponent();
        }
    }
}
