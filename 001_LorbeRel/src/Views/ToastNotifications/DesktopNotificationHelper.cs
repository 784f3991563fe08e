/*
 * Decides whether system toast notifications can be used, and registers a URL protocol in the
 * current user's registry when a caller asks for it. CanShowToastNotification requires Windows 10
 * or higher, a release later than 1809 and a toast notifier that can be created. It also requires
 * that the per-user Explorer policy key has no DisableNotificationCenter value of 1.
 * RegisterProtocol is public and runs only when called. It creates the protocol key and its open
 * command only when the key does not exist yet.
 */
using Microsoft.Win32;
using LorbeRel.Application.Core.SystemHelpers;
using LorbeRel.Core.Interfaces.NotificationCenter;
using LorbeRel.Logging.Abstractions;
using LorbeRel.Logging;
using System;
using LorbeRel.Core.Common;

namespace LorbeRel.Views.ToastNotifications
{
    public class DesktopNotificationHelper : IDesktopNotificationHelper
    {
        private readonly ILog _log = LogProvider.GetCurrentClassLogger();

        /// <summary>
        /// The value is computed on every read, which creates a test notifier and opens the
        /// registry each time.
        /// </summary>
        public bool CanShowToastNotification
        {
            get
            {
                // Because || short-circuits, CanShowNotifier runs only on Windows 10 or higher,
                // and the release check runs only when a notifier could be created.
                if (!SystemInformation.IsWindows10OrHigher || !CanShowNotifier() ||
                    SystemInformation.IsOsWindows1809OrPreviousRelease())
                {
                    return false;
                }

                try
                {
                    var key = Registry.CurrentUser
                        .OpenSubKey("Software\\Policies\\Microsoft\\Windows\\Explorer");

                    // A missing policy key means no policy is set, so toasts are allowed.
                    if (key == null)
                    {
                        return true;
                    }

                    _log.Info("subkey not empty");

                    // The default of 0 makes an absent value read as "0". Only the exact string
                    // "1" disables toasts.
                    var value = key.GetValue("DisableNotificationCenter", 0).ToString();
                    _log.Info("subkey" + value);

                    if (value == "1")
                    {
                        _log.Info("Notification center is disabled by registry.");
                        return false;
                    }

                    return true;
                }
                catch
                {
                    // Any exception while reading the registry is treated as permission to show
                    // toasts.
                    return true;
                }
            }
        }

        public void RegisterProtocol(string urlProtocol)
        {
            try
            {
                var path = System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName;
                var key = Registry.CurrentUser.OpenSubKey("Software\\Classes\\" + urlProtocol);

                // Values are written only when the protocol key is absent. An existing key is left
                // exactly as it is.
                if (key == null)
                {
                    // Create key if it doesn't exist.
                    key = Registry.CurrentUser.CreateSubKey("Software\\Classes\\" + urlProtocol);

                    // Write the necessary values to the registry.
                    key.SetValue(string.Empty, "URL: " + urlProtocol);
                    key.SetValue("URL Protocol", string.Empty);

                    // Kind of a hack.
                    key = key.CreateSubKey("shell\\open\\command");
                    // %1 receives the opened URL. For a protocol P,
                    // HKCU\Software\Classes\P\shell\open\command gets the executable path followed
                    // by " %1".
                    key.SetValue(string.Empty, path + " %1");
                }

                // Only the last opened key is closed here, which on the create path is the command
                // subkey.
                key.Close();
            }
            catch (Exception ex)
            {
                _log.Error("Failed to register protocol", ex);
            }
        }

        private bool CanShowNotifier()
        {
            try
            {
                // Only whether the result is null is checked, and any exception counts as unable
                // to show toasts.
                return Windows.UI.Notifications.ToastNotificationManager.CreateToastNotifier("testnotifier") != null;
            }
            catch (Exception ex)
            {
                _log.Error("Failed to create toast notifier", ex);
                return false;
            }
        }
    }
}
