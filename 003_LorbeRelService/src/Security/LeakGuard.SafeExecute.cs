using System;
using LorbeRel.Core.Abstract.Log.Logging;

namespace LorbeRel.Service.Security;

public partial class LeakGuard
{
    /// <summary>
    /// Runs action; a TException from it is logged and reported with the driver state, then
    /// onError runs (when given). Other exceptions pass through.
    /// </summary>
    private void SafeExecute<TException>(Action action, Action onError)
        where TException : Exception
    {
        try
        {
            action();
        }
        catch (TException ex)
        {
            this._logger.Error($"{action.Method.Name} failed: {ex.Message}", ex);
            this.ReportDetailedException(action.Method.Name, ex);
            onError?.Invoke();
        }
    }
}
