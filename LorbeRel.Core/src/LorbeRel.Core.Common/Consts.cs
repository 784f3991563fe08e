using System;

namespace LorbeRel.Core.Common
{
    public static class Consts
    {
        public const string ServiceConfigurationSection_Settings = "serviceSettings";

        public const string NordlynxAdapterName = "LorbeRelLynx";

        /// <summary>
        /// The group ids of the side panel's meshnet entries (a device by its OS, and "add device"); the group icon is picked by them.
        /// </summary>
        public const string MeshnetSidePanelWindowsItemId = "meshnet-windows";
        public const string MeshnetSidePanelMacItemId = "meshnet-mac";
        public const string MeshnetSidePanelLinuxItemId = "meshnet-linux";
        public const string MeshnetAddDeviceSidePanelItemId = "meshnet-add-device";

        /// <summary>
        /// The scheme a toast's click activates the app with (scheme:arguments).
        /// </summary>
        public const string NotificationCenterProtocolAction = "lorberel-notification";

        public const int DefaultNotificationPreviewLifespanSeconds = 10;

        public static readonly TimeSpan BugsnagCrashReportingDefaultTimeout = TimeSpan.FromMinutes(10);
    }
}
