/*
 * Code-behind for the logout settings view; the constructor only loads its XAML.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.Settings.Logout;

public partial class LogoutView : UserControl
{
    public LogoutView()
    {
        InitializeComponent();
    }
}
