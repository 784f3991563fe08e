// Stands in for the LorbeRelControls library (LorbeRelControls.ThreatProtection.ScanStatus).
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace LorbeRelControls.ThreatProtection
{
    public enum ScanStatus
    {
        Unchecked,
        Processing,
        Blocked,
        BlockedWithError,
        Checked,
        ScanFailed
    }
}
