/*
 * Works on the ProxyEnable and ProxyServer values in a user's hive under HKEY_USERS, so it reaches
 * only users whose hive is present there.
 */
using System;
using LorbeRel.Core.Models.Settings;
using Microsoft.Win32;

namespace LorbeRel.Infrastructure.Windows.InternetOptions
{
    /// <summary>
    /// A user's proxy in their Internet Settings registry key.
    /// </summary>
    public class InternetOptionsWrapper : IInternetOptionsWrapper
    {
        private const string InternetSettingsKey = @"Software\Microsoft\Windows\CurrentVersion\Internet Settings";

        public ProxySettings GetProxyValue(string userSecurityId)
        {
            // OpenSubKey returns null when the key is missing, and that case reads as disabled
            // with an empty host.
            using (var key = Registry.Users.OpenSubKey(userSecurityId + "\\" + InternetSettingsKey))
            {
                // Only a stored 1 counts as enabled, so 0 or any other number reads as disabled; a
                // ProxyServer value that is not a string becomes empty.
                return new ProxySettings
                {
                    UserSecurityId = userSecurityId,
                    Enabled = Convert.ToInt32(key?.GetValue("ProxyEnable", 0) ?? 0) == 1,
                    Host = key?.GetValue("ProxyServer", string.Empty) as string ?? string.Empty
                };
            }
        }

        public bool SetProxy(string userSecurityId, string proxyServer, bool proxyEnabled)
        {
            // CreateSubKey opens the key or creates it; a null result is reported as false.
            using (var key = Registry.Users.CreateSubKey(userSecurityId + "\\" + InternetSettingsKey))
            {
                if (key == null)
                {
                    return false;
                }

                // Values are written as a DWORD of 1 or 0 and as a string, the same kinds
                // GetProxyValue reads back; a null server is stored as empty.
                key.SetValue("ProxyEnable", proxyEnabled ? 1 : 0, RegistryValueKind.DWord);
                key.SetValue("ProxyServer", proxyServer ?? string.Empty, RegistryValueKind.String);
                return true;
            }
        }
    }
}
