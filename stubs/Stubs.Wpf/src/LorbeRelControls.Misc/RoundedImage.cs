// Stands in for the LorbeRel controls library (LorbeRelControls): an image with rounded corners (flag).
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace LorbeRelControls.Misc
{
    public class RoundedImage : Image
    {
        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            base.OnRenderSizeChanged(sizeInfo);
            var radius = System.Math.Min(ActualWidth, ActualHeight) / 4;
            Clip = new RectangleGeometry(new Rect(sizeInfo.NewSize), radius, radius);
        }
    }
}
