/*
 * Code-behind whose constructor only loads the control's XAML-defined content.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.Settings.General;

public partial class NotifyOnConnectionView : UserControl
{
    public NotifyOnConnectionView()
    {
        InitializeComponent();
    }
}
