/*
 * Extends the charting toolkit's DateTimeAxis with two options. ShowMinorTicks is off by default
 * and turns on minor ticks for a fixed IntervalType. AlignStartDateToAxisStart replaces the
 * toolkit's major tick placement with its own. In the aligned path, the interval comes from an
 * explicit Interval or is picked from the data range and the axis length, and it is written back
 * into ActualIntervalProperty and, when picked, into IntervalType. Ticks are built by snapping the
 * range minimum to a whole unit with AlignIntervalStart, stepping with IncrementDateTime, and
 * cutting the endless Iterate sequence with TakeWhile at the range edge. Minor ticks read the same
 * IntervalType and ActualInterval, so what the major path writes also shapes them.
 */
namespace LorbeRel.Views.DashboardOld.Controls;

using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls.DataVisualization.Charting;
using System;
using DependencyProperty = System.Windows.DependencyProperty;
using PropertyMetadata = System.Windows.PropertyMetadata;
using DateTimeAxis = System.Windows.Controls.DataVisualization.Charting.DateTimeAxis;

/// <summary>
///     Custom datetime axis allows to hide minor ticks.
/// </summary>
public class NordDateTimeAxis : DateTimeAxis
{
    /// <summary>
    /// When true, major ticks come from GetMajorAxisValuesAlignedToStartOfAxis and minor ticks are
    /// one IntervalType unit apart. When false, the base class places major ticks and minor ticks
    /// use ActualInterval.
    /// </summary>
    public static readonly DependencyProperty AlignStartDateToAxisStartProperty = DependencyProperty.Register("AlignStartDateToAxisStart", typeof(bool), typeof(NordDateTimeAxis), new PropertyMetadata(false));
    /// <summary>
    /// Off by default, so GetMinorTickMarkValues yields nothing unless this is set to true.
    /// </summary>
    public static readonly DependencyProperty ShowMinorTicksProperty = DependencyProperty.Register("ShowMinorTicks", typeof(bool), typeof(NordDateTimeAxis), new PropertyMetadata(false));

    public bool AlignStartDateToAxisStart
    {
        get => (bool)GetValue(AlignStartDateToAxisStartProperty);
        set => SetValue(AlignStartDateToAxisStartProperty, value);
    }

    public bool ShowMinorTicks
    {
        get => (bool)GetValue(ShowMinorTicksProperty);
        set => SetValue(ShowMinorTicksProperty, value);
    }

    /// <summary>
    /// Lazy iterator that yields nothing in any of these cases: no data, a minimum equal to the
    /// maximum, an axis with no length, ShowMinorTicks off, or IntervalType set to Auto.
    /// </summary>
    protected override IEnumerable<IComparable> GetMinorTickMarkValues(Size availableSize)
    {
        if (ActualRange.HasData)
        {
            if (!ActualRange.Minimum.Equals(ActualRange.Maximum))
            {
                if (GetLength(availableSize) == 0.0)
                {
                    yield break;
                }

                if (!ShowMinorTicks)
                {
                    yield break;
                }

                // IncrementDateTime has no Auto case and adds a zero span for it, so the stepping
                // loop below would never move; this exit prevents that.
                if (IntervalType == DateTimeIntervalType.Auto)
                {
                    yield break;
                }

                // Aligned axes place a minor tick at each whole unit, for example every hour with
                // Hours. Unaligned axes space their minor ticks by ActualInterval instead.
                double interval = 1.0;

                if (AlignStartDateToAxisStart is false)
                {
                    interval = ActualInterval;
                }

                DateTime minimum = ActualDateTimeRange.Minimum;
                DateTime dateTime = AlignIntervalStart(minimum, interval, IntervalType);

                // Skips past minimum plus interval, counted in IntervalType units. With
                // Days, interval 1 and a minimum of 3 Mar 14:00, minor ticks start at 5 Mar 00:00.
                while (dateTime < IncrementDateTime(minimum, interval))
                {
                    dateTime = IncrementDateTime(dateTime, interval);
                }

                var infiniteEnumerable = Iterate(dateTime, delegate (DateTime next) { return IncrementDateTime(next, interval); });
                // Iterate never ends, so this TakeWhile is what stops it. It stops at the first
                // tick that leaves the range or is not below the maximum.
                var limitedIntervals = infiniteEnumerable.TakeWhile((DateTime current) => ActualDateTimeRange.Contains(current) && current < ActualDateTimeRange.Maximum);

                foreach (DateTime tick in limitedIntervals)
                {
                    yield return tick;
                }
            }
        }
    }

    /// <summary>
    /// With the option off, the toolkit's own placement is used unchanged, and
    /// ActualIntervalProperty and IntervalType are not touched here.
    /// </summary>
    protected override IEnumerable<DateTime> GetMajorAxisValues(Size availableSize)
    {
        if (AlignStartDateToAxisStart is false)
        {
            return base.GetMajorAxisValues(availableSize);
        }

        return GetMajorAxisValuesAlignedToStartOfAxis(availableSize);
    }

    /// <summary>
    /// Yields nothing for no data, a single-value range or a zero-length axis. Otherwise every tick
    /// it yields is at or after the range minimum.
    /// </summary>
    private IEnumerable<DateTime> GetMajorAxisValuesAlignedToStartOfAxis(Size availableSize)
    {
        if (ActualRange.HasData)
        {
            if (!ActualRange.Minimum.Equals(ActualRange.Maximum))
            {
                if (GetLength(availableSize) == 0.0)
                {
                    yield break;
                }

                // Size 1 only snaps the start to a whole unit. The spacing between ticks comes
                // from actualInterval.
                double alignmentSize = 1.0;
                // This call may set IntervalType as a side effect. It must therefore run before
                // AlignIntervalStart and IncrementDateTime, which both read IntervalType.
                double actualInterval = CalculateActualInterval(availableSize);

                // The step lambda below reads the ActualInterval property on every step rather
                // than the local, so the value has to be stored first.
                SetValue(ActualIntervalProperty, actualInterval);

                DateTime minimum = ActualDateTimeRange.Minimum;
                // With size 1, the start drops to the whole unit at or below the minimum, and the
                // loop then moves it up by single units. For example, with Days and a minimum of 3
                // Mar 14:00, alignment gives 3 Mar 00:00 and one step gives 4 Mar 00:00, which
                // becomes the first major tick.
                DateTime dateTime = AlignIntervalStart(minimum, alignmentSize, IntervalType);

                while (dateTime < minimum)
                {
                    dateTime = IncrementDateTime(dateTime, alignmentSize);
                }

                var infiniteEnumerable = Iterate(dateTime, delegate(DateTime next) { return IncrementDateTime(next, ActualInterval); });
                // Stops at the first tick outside ActualDateTimeRange. Because the sequence is
                // infinite, this predicate is its only end.
                var limitedIntervals = infiniteEnumerable.TakeWhile((DateTime current) => ActualDateTimeRange.Contains(current));

                foreach (DateTime tick in limitedIntervals)
                {
                    yield return tick;
                }
            }
        }
    }

    /// <summary>
    /// Adds interval units of IntervalType to date and keeps the time of day. Fixed-length units
    /// become a TimeSpan, while Months and Years split into whole units plus a fraction counted as
    /// 30 or 365 days. For Auto, or any type not listed, the span stays zero and date comes back
    /// unchanged.
    /// </summary>
    private DateTime IncrementDateTime(DateTime date, double interval)
    {
        var timeSpan = new TimeSpan(0L);

        switch (IntervalType)
        {
            case DateTimeIntervalType.Days:
                timeSpan = TimeSpan.FromDays(interval);
                break;
            case DateTimeIntervalType.Hours:
                timeSpan = TimeSpan.FromHours(interval);
                break;
            case DateTimeIntervalType.Milliseconds:
                timeSpan = TimeSpan.FromMilliseconds(interval);
                break;
            case DateTimeIntervalType.Seconds:
                timeSpan = TimeSpan.FromSeconds(interval);
                break;
            case DateTimeIntervalType.Minutes:
                timeSpan = TimeSpan.FromMinutes(interval);
                break;
            case DateTimeIntervalType.Weeks:
                timeSpan = TimeSpan.FromDays(7.0 * interval);
                break;
            case DateTimeIntervalType.Months:
                {
                    // Keeps month-end dates at month end for whole-month steps: 30 Apr plus 1
                    // month is 30 May from AddMonths, then moved to 31 May. With a fractional
                    // interval such as 1.5, the date moves 1 month plus 15 days and is not
                    // adjusted.
                    bool isLastDayOfMonth = date.Day == DateTime.DaysInMonth(date.Year, date.Month);
                    date = date.AddMonths((int)Math.Floor(interval));
                    timeSpan = TimeSpan.FromDays(30.0 * (interval - Math.Floor(interval)));

                    if (isLastDayOfMonth && timeSpan.Ticks == 0L)
                    {
                        int daysInMonth = DateTime.DaysInMonth(date.Year, date.Month);
                        date = date.AddDays(daysInMonth - date.Day);
                    }

                    break;
                }
            case DateTimeIntervalType.Years:
                // AddYears takes the whole part and the fraction becomes days, so 2.5 years adds 2
                // years and then 182.5 days.
                date = date.AddYears((int)Math.Floor(interval));
                timeSpan = TimeSpan.FromDays(365.0 * (interval - Math.Floor(interval)));
                break;
        }

        return date.Add(timeSpan);
    }

    /// <summary>
    /// An explicit Interval wins when IntervalType is not Auto and leaves IntervalType untouched. Otherwise both the step and
    /// IntervalType are derived from the range and the axis length.
    /// </summary>
    private double CalculateActualInterval(Size availableSize)
    {
        // After the first automatic pick, IntervalType is no longer Auto, so a later call with
        // Interval set takes this branch.
        if (Interval.HasValue && IntervalType != DateTimeIntervalType.Auto)
        {
            return Interval.Value;
        }

        double result = CalculateDateTimeInterval(ActualDateTimeRange.Minimum, ActualDateTimeRange.Maximum, out DateTimeIntervalType type, availableSize);

        // Writes the picked unit into the IntervalType dependency property, which
        // IncrementDateTime, AlignIntervalStart and GetMinorTickMarkValues all read from then on.
        IntervalType = type;

        return result;
    }

    /// <summary>
    /// Rounds start down to a multiple of intervalSize in the unit of type and drops the smaller
    /// parts; Auto returns start unchanged.
    /// </summary>
    private static DateTime AlignIntervalStart(DateTime start, double intervalSize, DateTimeIntervalType type)
    {
        if (type == DateTimeIntervalType.Auto)
        {
            return start;
        }

        DateTime result = start;

        // Month steps greater than 1 and up to 12 are counted from 1 January of the start's year.
        // With size 3 and a start of 10 May, the steps are 1 Jan, 1 Apr and 1 Jul, so 1 Apr, the
        // last one before the start, is returned. A start at exactly 1 January midnight comes back
        // as is.
        if (intervalSize > 0.0 && Math.Abs(intervalSize - 1.0) > 0.001 && type == DateTimeIntervalType.Months && intervalSize <= 12.0 && intervalSize > 1.0)
        {
            DateTime lastStepBeforeStart = result;
            for (var dateTime = new DateTime(result.Year, 1, 1); dateTime < result; dateTime = dateTime.AddMonths((int)intervalSize))
            {
                lastStepBeforeStart = dateTime;
            }

            result = lastStepBeforeStart;

            return result;
        }

        switch (type)
        {
            case DateTimeIntervalType.Days:
                {
                    // With size 2 and day 7, (int)(7 / 2) is 3, and 3 * 2 gives day 6. Days,
                    // months and years have no zero, so a result of 0 is raised to 1.
                    int day = (int)((int)(result.Day / intervalSize) * intervalSize);

                    if (day <= 0)
                    {
                        day = 1;
                    }

                    result = new DateTime(result.Year, result.Month, day);
                    break;
                }
            case DateTimeIntervalType.Years:
                {
                    int year = (int)((int)(result.Year / intervalSize) * intervalSize);

                    if (year <= 0)
                    {
                        year = 1;
                    }

                    result = new DateTime(year, 1, 1);
                    break;
                }
            case DateTimeIntervalType.Months:
                {
                    int month = (int)((int)(result.Month / intervalSize) * intervalSize);

                    if (month <= 0)
                    {
                        month = 1;
                    }

                    result = new DateTime(result.Year, month, 1);
                    break;
                }
            case DateTimeIntervalType.Hours:
                {
                    // Hours, minutes, seconds and milliseconds can be zero, so these cases need no
                    // clamp.
                    int hour = (int)((int)(result.Hour / intervalSize) * intervalSize);
                    result = new DateTime(result.Year, result.Month, result.Day, hour, 0, 0);
                    break;
                }
            case DateTimeIntervalType.Minutes:
                {
                    int minute = (int)((int)(result.Minute / intervalSize) * intervalSize);
                    result = new DateTime(result.Year, result.Month, result.Day, result.Hour, minute, 0);
                    break;
                }
            case DateTimeIntervalType.Seconds:
                {
                    int second = (int)((int)(result.Second / intervalSize) * intervalSize);
                    result = new DateTime(result.Year, result.Month, result.Day, result.Hour, result.Minute, second, 0);
                    break;
                }
            case DateTimeIntervalType.Milliseconds:
                {
                    int millisecond = (int)((int)(result.Millisecond / intervalSize) * intervalSize);
                    result = new DateTime(result.Year, result.Month, result.Day, result.Hour, result.Minute, result.Second, millisecond);
                    break;
                }
            case DateTimeIntervalType.Weeks:
                // Goes back to the Sunday of the same week at midnight, since DayOfWeek counts
                // Sunday as 0.
                result = new DateTime(result.Year, result.Month, result.Day, 0, 0, 0);
                result = result.AddDays(-(int)result.DayOfWeek);
                break;
        }

        return result;
    }

    /// <summary>
    /// Aims for intervalsPer2000Pixels intervals per 2000 pixels, one per 312.5 px on an X axis and
    /// 250 px otherwise. A 625 px X axis over 7 days gives intervalCount = 2 and a 5040-minute
    /// interval, so the result is 1 Day.
    /// </summary>
    private double CalculateDateTimeInterval(DateTime minimum, DateTime maximum, out DateTimeIntervalType type, Size availableSize)
    {
        // The span tested below is the whole range divided by intervalCount, so the thresholds
        // compare the length of one interval, not of the range. For example, a 600 px Y axis gives
        // 600 / 250 = 2.4 intervals. A 24 h range then gives a 600-minute span, which is at most
        // 720, so the result is 1 Hour.
        TimeSpan timeSpan = maximum.Subtract(minimum);
        double intervalsPer2000Pixels = 8.0;

        if (Orientation == AxisOrientation.X)
        {
            intervalsPer2000Pixels = 6.4;
        }

        double intervalCount = GetLength(availableSize) / (2000.0 / intervalsPer2000Pixels);
        // The only caller returns early on a zero-length axis, so intervalCount is not zero here.
        var intervalSpan = new TimeSpan((long)(timeSpan.Ticks / intervalCount));
        double totalMinutes = intervalSpan.TotalMinutes;

        // Spans up to one minute are graded first by milliseconds and then by seconds. Longer
        // spans are graded by minutes, with steps from 20 seconds up to 6 months.
        if (totalMinutes <= 1.0)
        {
            double totalMilliseconds = intervalSpan.TotalMilliseconds;

            if (totalMilliseconds <= 10.0)
            {
                type = DateTimeIntervalType.Milliseconds;

                return 1.0;
            }

            if (totalMilliseconds <= 50.0)
            {
                type = DateTimeIntervalType.Milliseconds;

                return 4.0;
            }

            if (totalMilliseconds <= 200.0)
            {
                type = DateTimeIntervalType.Milliseconds;

                return 20.0;
            }

            if (totalMilliseconds <= 500.0)
            {
                type = DateTimeIntervalType.Milliseconds;

                return 50.0;
            }

            double totalSeconds = intervalSpan.TotalSeconds;

            if (totalSeconds <= 7.0)
            {
                type = DateTimeIntervalType.Seconds;

                return 1.0;
            }

            if (totalSeconds <= 15.0)
            {
                type = DateTimeIntervalType.Seconds;

                return 2.0;
            }

            if (totalSeconds <= 30.0)
            {
                type = DateTimeIntervalType.Seconds;

                return 5.0;
            }

            if (totalSeconds <= 60.0)
            {
                type = DateTimeIntervalType.Seconds;

                return 10.0;
            }
        }
        else
        {
            if (totalMinutes <= 2.0)
            {
                type = DateTimeIntervalType.Seconds;

                return 20.0;
            }

            if (totalMinutes <= 3.0)
            {
                type = DateTimeIntervalType.Seconds;

                return 30.0;
            }

            if (totalMinutes <= 10.0)
            {
                type = DateTimeIntervalType.Minutes;

                return 1.0;
            }

            if (totalMinutes <= 20.0)
            {
                type = DateTimeIntervalType.Minutes;

                return 2.0;
            }

            if (totalMinutes <= 60.0)
            {
                type = DateTimeIntervalType.Minutes;

                return 5.0;
            }

            if (totalMinutes <= 120.0)
            {
                type = DateTimeIntervalType.Minutes;

                return 10.0;
            }

            if (totalMinutes <= 180.0)
            {
                type = DateTimeIntervalType.Minutes;

                return 30.0;
            }

            if (totalMinutes <= 720.0)
            {
                type = DateTimeIntervalType.Hours;

                return 1.0;
            }

            if (totalMinutes <= 1440.0)
            {
                type = DateTimeIntervalType.Hours;

                return 4.0;
            }

            if (totalMinutes <= 2880.0)
            {
                type = DateTimeIntervalType.Hours;

                return 6.0;
            }

            if (totalMinutes <= 4320.0)
            {
                type = DateTimeIntervalType.Hours;

                return 12.0;
            }

            if (totalMinutes <= 14400.0)
            {
                type = DateTimeIntervalType.Days;

                return 1.0;
            }

            if (totalMinutes <= 28800.0)
            {
                type = DateTimeIntervalType.Days;

                return 2.0;
            }

            if (totalMinutes <= 43200.0)
            {
                type = DateTimeIntervalType.Days;

                return 3.0;
            }

            if (totalMinutes <= 87840.0)
            {
                type = DateTimeIntervalType.Weeks;

                return 1.0;
            }

            if (totalMinutes <= 219600.0)
            {
                type = DateTimeIntervalType.Weeks;

                return 2.0;
            }

            if (totalMinutes <= 527040.0)
            {
                type = DateTimeIntervalType.Months;

                return 1.0;
            }

            if (totalMinutes <= 1054080.0)
            {
                type = DateTimeIntervalType.Months;

                return 3.0;
            }

            if (totalMinutes <= 2108160.0)
            {
                type = DateTimeIntervalType.Months;

                return 6.0;
            }
        }

        // Spans beyond 2108160 minutes fall through to here and are measured in 365-day years of
        // one interval span.
        type = DateTimeIntervalType.Years;

        double years = totalMinutes / 60.0 / 24.0 / 365.0;

        if (years < 5.0)
        {
            return 1.0;
        }

        if (years < 10.0)
        {
            return 2.0;
        }

        // From 10 years up, the step grows in fives: a 27-year span gives Math.Floor(5.4) = 5
        // years.
        return Math.Floor(years / 5.0);
    }

    /// <summary>
    /// Lazily yields value first and then each next result without end, so callers must bound it,
    /// as the TakeWhile calls here do.
    /// </summary>
    private static IEnumerable<T> Iterate<T>(T value, Func<T, T> nextFunction)
    {
        while (true)
        {
            yield return value;

            value = nextFunction(value);
        }
    }
}
