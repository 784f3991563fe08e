/*
 * Right-aligns a combo box's drop-down popup under the control. OnApplyTemplate finds the
 * template's PART_Popup, records a top margin from an enclosing ContentControl and switches the
 * popup to custom placement. WPF then calls PlacePopup, which puts the popup's right edge at the
 * control's right edge. It also moves the popup down by the control height plus that margin,
 * scaled by the display scaling.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Melranex.UI.Controls.Controls.Lists;
using Melranex.UI.Controls.Extensions;
using Melranex.UI.Controls.Helpers;

namespace LorbeRel.Views.LanguageControl;

public class LanguageComboBox : Melranex.UI.Controls.Controls.Lists.ComboBox
{
    public static readonly DependencyProperty PopupHeightProperty = DependencyProperty
        .Register(nameof(PopupHeight), typeof(double), typeof(LanguageComboBox), new PropertyMetadata(0.0));

    public static readonly DependencyProperty PopupWidthProperty = DependencyProperty
        .Register(nameof(PopupWidth), typeof(double), typeof(LanguageComboBox), new PropertyMetadata(0.0));

    private double _margin;
    private Popup _dropDownPopup;

    /// <summary>
    /// Overriding the default style key makes WPF apply a style keyed to LanguageComboBox instead
    /// of the base ComboBox's style, so that template is the one searched for PART_Popup.
    /// </summary>
    static LanguageComboBox()
    {
        DefaultStyleKeyProperty.OverrideMetadata(
            typeof(LanguageComboBox), new FrameworkPropertyMetadata(typeof(LanguageComboBox)));
    }

    public double PopupHeight
    {
        get => (double)GetValue(PopupHeightProperty);
        set => SetValue(PopupHeightProperty, value);
    }

    public double PopupWidth
    {
        get => (double)GetValue(PopupWidthProperty);
        set => SetValue(PopupWidthProperty, value);
    }

    public override void OnApplyTemplate()
    {
        base.OnApplyTemplate();
        _dropDownPopup = Template.FindName("PART_Popup", this) as Popup;
        // The margin is read only when the template is applied, so a later change to the
        // container's margin is not used until the template is applied again.
        if (Parent.FindParent<ContentControl>() is ContentControl contentControl)
        {
            _margin = contentControl.Margin.Top;
        }
        else
        {
            _margin = 0;
        }

        _dropDownPopup.Placement = PlacementMode.Custom;
        _dropDownPopup.CustomPopupPlacementCallback = PlacePopup;
    }

    private CustomPopupPlacement[] PlacePopup(Size popupSize, Size targetSize, Point offset)
    {
        CustomPopupPlacement placement = new CustomPopupPlacement(
            point: new Point(
                x: GetHorizontalOffset(targetSize.Width, popupSize.Width),
                y: GetVerticalOffset(targetSize.Height, _margin)),
            primaryAxis: PopupPrimaryAxis.Horizontal);
        return new[] { placement };
    }

    private double GetVerticalOffset(double targetSizeHeight, double targetMargin)
    {
        // Example: height 30, margin 8 and scaling 1.5 give 30 + 8 × 1.5 = 42.
        return targetSizeHeight + targetMargin * DisplayHelper.GetWindowsDisplayScaling();
    }

    private double GetHorizontalOffset(
        double targetSizeWidth,
        double popupWidth)
    {
        // A negative result shifts the popup left: a target 120 wide and a popup 200 wide give
        // -80, so both right edges line up.
        return targetSizeWidth - popupWidth;
    }
}
