/*
 * Names the automation identifiers for five buttons and one log view. Each value is the same text
 * as its field name.
 */
namespace LorbeRel.DiagnosticsTool.Common
{
    public static class AutomationIds
    {
        public static string RunDiagnosticsButton = "RunDiagnosticsButton";
        public static string NetworkFlushButton = "NetworkFlushButton";
        public static string AppResetButton = "AppResetButton";
        public static string AppDumpButton = "AppDumpButton";
        public static string ServiceDumpButton = "ServiceDumpButton";
        public static string LogView = "LogView";
    }
}
