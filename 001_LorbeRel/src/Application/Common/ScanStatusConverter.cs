/*
 * Translates the core model's scan status into the controls library's scan status of the same
 * name, so a core value can be shown by that library's controls. Each of the six listed values
 * maps to its namesake.
 */
using System;
using System.Globalization;
using LorbeRel.Application.Converters.Implementation;
using LorbeRel.Core.Models.ThreatProtection;

namespace LorbeRel.Application.Common;

public class ScanStatusConverter : ValueConverter<ScanStatus, LorbeRelControls.ThreatProtection.ScanStatus>
{
    protected override LorbeRelControls.ThreatProtection.ScanStatus CoreConvert(
        ScanStatus value,
        Type targetType,
        object parameter,
        CultureInfo culture)
    {
        // Any other value, such as an undefined integer cast to the enum, throws
        // NotSupportedException instead of falling back to a default. A new core member therefore
        // needs its own arm here.
        return value switch
        {
            ScanStatus.Unchecked => LorbeRelControls.ThreatProtection.ScanStatus.Unchecked,
            ScanStatus.Processing => LorbeRelControls.ThreatProtection.ScanStatus.Processing,
            ScanStatus.Blocked => LorbeRelControls.ThreatProtection.ScanStatus.Blocked,
            ScanStatus.BlockedWithError => LorbeRelControls.ThreatProtection.ScanStatus.BlockedWithError,
            ScanStatus.Checked => LorbeRelControls.ThreatProtection.ScanStatus.Checked,
            ScanStatus.ScanFailed => LorbeRelControls.ThreatProtection.ScanStatus.ScanFailed,
            _ => throw new NotSupportedException()
        };
    }
}
