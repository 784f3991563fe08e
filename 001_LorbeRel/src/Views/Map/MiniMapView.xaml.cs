/*
 * Code-behind for the mini map that, once loaded, wires the view model's pan request callbacks to
 * the ZoomPanWrapper element so requests raised by the view model move the map.
 */
using LorbeRel.Application.ViewModels.Map;
using LorbeRel.Application.ViewModels.Map.Messages;
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace LorbeRel.Views.Map
{
    /// <summary>
    /// Interaction logic for MiniMapView.xaml
    /// </summary>
    public partial class MiniMapView : UserControl
    {
        public MiniMapView()
        {
            InitializeComponent();

            // Do not move to the ViewModelBinder as method invoke might come before View is fully initialized
            Loaded += HookEvents;
        }

        private void HookEvents(object sender, RoutedEventArgs e)
        {
            // Throws if DataContext is not a MiniMapViewModel; the handler removes itself below so
            // the callbacks are assigned only on the first Loaded.
            var viewModel = (MiniMapViewModel)DataContext;
            viewModel.AnimatedPanToPointRequested = async notification => await AnimatedPanToPoint(notification);
            viewModel.PanToPointRequested = async notification => await PanToPoint(notification);
            Loaded -= HookEvents;
        }

        public async Task AnimatedPanToPoint(AnimatedPanToPointRequest notification)
        {
            // Passes only the request's Point on; the returned task completes when the wrapper's
            // animated pan does.
            await ZoomPanWrapper.AnimatedPanToPoint(notification.Point);
        }

        public async Task PanToPoint(PanToPointRequest notification)
        {
            await ZoomPanWrapper.PanToPoint(notification.Point);
        }
    }
}
