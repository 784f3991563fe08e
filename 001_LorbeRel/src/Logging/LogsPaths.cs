/*
 * Builds the full paths of the application's log files. Each getter joins the local logs directory
 * with a fixed file name pattern, and the patterns differ only in their suffix.
 */
using System.IO;
using LorbeRel.Core.Common;

namespace LorbeRel.Logging;

public static class LogsPaths
{
    /// <summary>
    /// Read once when the class is first used. Being static readonly, every getter after that uses
    /// this same directory value.
    /// </summary>
    private static readonly string _localAppDataPath = ApplicationPaths.LocalAppDataLogs;

    /// <summary>
    /// Path.Combine leaves ${shortdate} as literal text, so the returned path still holds the
    /// token; for example, GetMqttLogsPath ends in app-${shortdate}-MQTT.nwl. This main file has no
    /// suffix, and every other name here starts with the same app-${shortdate} prefix.
    /// </summary>
    public static string GetAppLogsPath() => Path.Combine(_localAppDataPath, "app-${shortdate}.nwl");

    public static string GetDalroFenLogsPath() => Path.Combine(_localAppDataPath, "app-${shortdate}-dalrofen.nwl");

    public static string GetGrpcLogsPath() => Path.Combine(_localAppDataPath, "app-${shortdate}-grpc.nwl");

    public static string GetAnalyticsLogsPath() => Path.Combine(_localAppDataPath, "app-${shortdate}-analytics.nwl");

    public static string GetMqttLogsPath() => Path.Combine(_localAppDataPath, "app-${shortdate}-MQTT.nwl");

    public static string GetThreatProtectionLogsPath() =>
        Path.Combine(_localAppDataPath, "app-${shortdate}-ThreatProtection.nwl");

    public static string GetFeatureConfigLogsPath() =>
        Path.Combine(_localAppDataPath, "app-${shortdate}-FeatureConfig.nwl");

    public static string GetEventFacadeLogsPath() =>
        Path.Combine(_localAppDataPath, "app-${shortdate}-EventFacade.nwl");

    public static string GetErrorLogsPath() =>
        Path.Combine(_localAppDataPath, "app-${shortdate}-errors.nwl");

    public static string GetCaliburnLogsPath() =>
        Path.Combine(_localAppDataPath, "app-${shortdate}-caliburn.nwl");

    public static string GetThemingLogsPath() =>
        Path.Combine(_localAppDataPath, "app-${shortdate}-theming.nwl");

    public static string GetAuditHandleLogsPath() =>
        Path.Combine(_localAppDataPath, "app-${shortdate}-auditHandle.nwl");

    public static string GetUserJourneyLogsPath() =>
        Path.Combine(_localAppDataPath, "app-${shortdate}-userJourney.nwl");

    public static string GetUserLoginLogsPath() =>
        Path.Combine(_localAppDataPath, "app-${shortdate}-userLoginFlow.nwl");

    public static string GetDnsFailureLogsPath() =>
        Path.Combine(_localAppDataPath, "app-${shortdate}-dnsfailures.nwl");
}
