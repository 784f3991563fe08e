/*
 * A scanned item's states; Unchecked is the zero default value.
 */
namespace LorbeRel.Core.Models.ThreatProtection;

public enum ScanStatus
{
    Unchecked,
    Processing,
    Blocked,
    BlockedWithError,
    Checked,
    ScanFailed
}
