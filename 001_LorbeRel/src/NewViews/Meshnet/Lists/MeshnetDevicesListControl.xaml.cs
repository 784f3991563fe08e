/*
 * Code-behind for a devices-list control that builds its XAML content and forwards preview
 * mouse-wheel events, with their sender, to a shared helper.
 */
using System.Windows.Controls;
using System.Windows.Input;
using LorbeRel.Application.Core.ViewModels.Meshnet.Lists;

namespace LorbeRel.NewViews.Meshnet.Lists
{
    public partial class MeshnetDevicesListControl : UserControl
    {
        public MeshnetDevicesListControl()
        {
            InitializeComponent();
        }

        private void UIElement_OnPreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            MeshnetViewHelpers.BubbleUpMouseWheelEvent(sender, e);
        }
    }
}
