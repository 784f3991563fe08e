/*
 * Refreshes a fixed list of file-backed cached OpenVPN config templates on a periodic task. Start
 * hands UpdateTemplate to the periodic task, which then runs it on its own schedule. Each run
 * walks the list in order and awaits one Update at a time. A cancellation or core exception from
 * one template is logged as a warning and the loop moves on to the next template. Any other
 * exception type leaves the run.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using LorbeRel.Core.Abstract.Log.Logging;
using LorbeRel.Core.Errors;
using LorbeRel.Core.PeriodicTasks;

namespace LorbeRel.Service.OpenVpn.ConfigTemplate.Update
{
    public class OpenVpnConfigTemplatesUpdateTimer
    {
        private readonly IPeriodicTask _periodicTask;
        private readonly IList<FileBackedCachedOpenVpnConfigTemplate> _templates;
        private readonly ILog _logger = LogProvider.GetCurrentClassLogger();

        public OpenVpnConfigTemplatesUpdateTimer(IPeriodicTask periodicTask,
            IList<FileBackedCachedOpenVpnConfigTemplate> templates)
        {
            _periodicTask = periodicTask;
            _templates = templates;
        }

        public void Start()
        {
            // No update happens until Start is called, because the constructor only stores the
            // task and the list.
            _periodicTask.Start(UpdateTemplate);
        }

        private async Task UpdateTemplate()
        {
            _logger.Info("Updating OpenVPN config templates.");
            foreach (var template in _templates)
            {
                try
                {
                    await template.Update();
                }
                catch (OperationCanceledException ex)
                {
                    _logger.WarnException("Failed to update OpenVPN config template.", ex);
                }
                catch (LorbeRelCoreException ex)
                {
                    _logger.WarnException("Failed to update OpenVPN config template.", ex);
                }
            }
        }
    }
}
