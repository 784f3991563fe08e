/*
 * Maps the core scan status enum onto the controls library's scan status enum, one case for each
 * of the six members with matching names, so a binding can hand a model status to a
 * threat-protection control.
 */
using System;
using System.Globalization;
using LorbeRel.Application.Converters.Implementation;
using LorbeRel.Core.Models.ThreatProtection;

namespace LorbeRel.NewViews.ThreatProtection.Converters
{
public class ScanStatusConverter : ValueConverter<ScanStatus, LorbeRelControls.ThreatProtection.ScanStatus>
{
protected override LorbeRelControls.ThreatProtection.ScanStatus CoreConvert(ScanStatus value, Type targetType, object parameter, CultureInfo culture)
{
// Any value outside the six listed cases, such as an integer cast to the enum, throws
// NotSupportedException instead of passing through.
return value switch
{
ScanStatus.NotStarted => LorbeRelControls.ThreatProtection.ScanStatus.NotStarted,
ScanStatus.WaitingForLockedFilesPermission => LorbeRelControls.ThreatProtection.ScanStatus.WaitingForLockedFilesPermission,
ScanStatus.InProgress => LorbeRelControls.ThreatProtection.ScanStatus.InProgress,
ScanStatus.Terminated => LorbeRelControls.ThreatProtection.ScanStatus.Terminated,
ScanStatus.Stopped => LorbeRelControls.ThreatProtection.ScanStatus.Stopped,
ScanStatus.Completed => LorbeRelControls.ThreatProtection.ScanStatus.Completed,
_ => throw new NotSupportedException()
};
}
}
}
