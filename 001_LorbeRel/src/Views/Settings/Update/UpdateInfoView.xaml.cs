/*
 * Code-behind for the update information view; the constructor only loads its XAML.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.Settings.Update;

public partial class UpdateInfoView : UserControl
{
    public UpdateInfoView()
    {
        InitializeComponent();
    }
}
