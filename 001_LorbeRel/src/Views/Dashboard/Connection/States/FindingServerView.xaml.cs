/*
 * Code-behind for a user control whose constructor does nothing but build the content declared in
 * its XAML markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace LorbeRel.Views.Dashboard.Connection.States
{
    /// <summary>
    /// Interaction logic for FindingServerView.xaml
    /// </summary>
    public partial class FindingServerView : UserControl
    {
        public FindingServerView()
        {
            InitializeComponent();
        }
    }
}
