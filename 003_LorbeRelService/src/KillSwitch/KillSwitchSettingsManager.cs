/*
 * Enforces the kill switch by terminating the configured apps, with an in-memory pause flag that
 * can suspend it. TerminateAppsIfEnabled reads the settings fresh from the settings manager on
 * every call, so a change made through SetKillSwitchSettings applies on the next run. Each app's
 * type is converted through the mapper to the process library's type before the app is terminated.
 */
using AutoMapper;
using Liberation.OS.Processing;
using LorbeRel.Core.Abstract.Log.Logging;
using LorbeRel.Service.Settings;
using LorbeRel.Service.Settings.Models;

namespace LorbeRel.Service.KillSwitch
{
    public class KillSwitchSettingsManager
    {
        private readonly ISettingsManager _settingsManager;
        private readonly ProcessTerminator _processTerminator;
        private readonly IMapper _mapper;
        private bool _isPaused;
        private readonly ILog _log = LogProvider.GetCurrentClassLogger();

        public KillSwitchSettingsManager(ISettingsManager settingsManager, ProcessTerminator processTerminator, IMapper mapper)
        {
            _settingsManager = settingsManager;
            _processTerminator = processTerminator;
            _mapper = mapper;
        }

        public void TerminateAppsIfEnabled()
        {
            var killSwitchSettings = _settingsManager.GetKillSwitchSettings();
            // Nothing happens while the switch is disabled or paused. The pause flag lives only in
            // this instance and is never written to settings, so a new instance starts unpaused.
            if (!killSwitchSettings.IsEnabled || _isPaused)
            {
                return;
            }

            foreach (var app in killSwitchSettings.Apps)
            {
                _processTerminator.Terminate(new Liberation.OS.Processing.AppInfo(app.Name,
                    app.Path,
                    app.StartupArgs,
                    _mapper.Map<Liberation.OS.Processing.AppType>(app.AppType)));
                _log.Info($"Killswitch killed ({app.AppType}) {app.Name} with args: {app.StartupArgs}");
            }
        }

        public void SetKillSwitchSettings(KillSwitchSettings killSwitchSettings)
        {
            _settingsManager.SetKillSwitchSettings(killSwitchSettings);
        }

        public void Pause()
        {
            _log.Info("Pausing kill switch");
            _isPaused = true;
        }

        public void Unpause()
        {
            _log.Info("Unpausing kill switch");
            _isPaused = false;
        }
    }
}
