/*
 * Animates a two-entry DoubleCollection, such as a dash array: the first entry moves linearly from
 * From to To as the clock progresses, while the second entry stays at Gap. WPF calls
 * GetCurrentValue on each frame, and CreateInstanceCore lets the Freezable system clone the
 * animation.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace LorbeRel.Views.Servers.Controls.Animations;

public class DashArrayAnimation : AnimationTimeline
{
    public static readonly DependencyProperty FromProperty =
        DependencyProperty.Register("From", typeof(double), typeof(DashArrayAnimation));

    public static readonly DependencyProperty GapProperty =
        DependencyProperty.Register("Gap", typeof(double), typeof(DashArrayAnimation));

    public static readonly DependencyProperty ToProperty =
        DependencyProperty.Register("To", typeof(double), typeof(DashArrayAnimation));

    public double From
    {
        get => (double)GetValue(FromProperty);
        set => SetValue(FromProperty, value);
    }

    public double To
    {
        get => (double)GetValue(ToProperty);
        set => SetValue(ToProperty, value);
    }

    public double Gap
    {
        get => (double)GetValue(GapProperty);
        set => SetValue(GapProperty, value);
    }

    public override object GetCurrentValue(object defaultOriginValue, object defaultDestinationValue, AnimationClock animationClock)
    {
        // Both branches give the same straight-line blend, from From at progress 0 to To at
        // progress 1. For example, with From 10, To 0 and progress 0.25, the first branch yields
        // 0.75*10+0 = 7.5. A null progress counts as 0, so the result is From.
        double currentNumber = From > To
            ? (1 - animationClock.CurrentProgress.GetValueOrDefault()) * (From - To) + To
            : animationClock.CurrentProgress.GetValueOrDefault() * (To - From) + From;

        DoubleCollection curve = new()
        {
            currentNumber,
            Gap,
        };
        return curve;
    }

    protected override Freezable CreateInstanceCore()
    {
        return new DashArrayAnimation();
    }

    public override Type TargetPropertyType
    {
        get { return typeof(DoubleCollection); }
    }
}
