/*
 * Code-behind for the account settings view; it only loads its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace LorbeRel.Views.Settings;

public partial class MyAccountView : UserControl
{
    public MyAccountView()
    {
        InitializeComponent();
    }
}
