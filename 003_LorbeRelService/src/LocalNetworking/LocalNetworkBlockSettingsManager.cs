/*
 * Keeps the local-network block in line with a stored flag. SetLocalNetworkBlock saves the flag
 * through the settings manager and then applies it. ApplyPreferences reads the saved flag and
 * applies it without writing anything. Both paths go through ToggleBlock, which logs and calls
 * Block or Unblock.
 */
using LorbeRel.Core.Abstract.Log.Logging;
using LorbeRel.Service.Settings;

namespace LorbeRel.Service.LocalNetworking;

public class LocalNetworkBlockSettingsManager
{
    private readonly LocalNetworkBlocker _localNetworkBlocker;

    private readonly ISettingsManager _settingsManager;

    private readonly ILog _log = LogProvider.GetCurrentClassLogger();

    public LocalNetworkBlockSettingsManager(LocalNetworkBlocker localNetworkBlocker, ISettingsManager settingsManager)
    {
        this._localNetworkBlocker = localNetworkBlocker;
        this._settingsManager = settingsManager;
    }

    public void SetLocalNetworkBlock(bool enable)
    {
        this._settingsManager.SetLocalNetworkBlockSettings(enable);
        this.ToggleBlock(enable);
    }

    public void ApplyPreferences()
    {
        bool blockLocalNetwork = this._settingsManager.GetLocalNetworkBlockSettings();
        this.ToggleBlock(blockLocalNetwork);
    }

    /// <summary>
    /// true blocks and false unblocks. The blocker calls the firewall only when its state differs,
    /// so applying the same value twice is harmless.
    /// </summary>
    private void ToggleBlock(bool enable)
    {
        if (enable)
        {
            LogExtensions.Info(this._log, "Blocking local network.");
            this._localNetworkBlocker.Block();
        }
        else
        {
            LogExtensions.Info(this._log, "Unblocking local network.");
            this._localNetworkBlocker.Unblock();
        }
    }
}
