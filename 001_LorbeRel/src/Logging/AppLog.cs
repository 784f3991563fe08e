/*
 * Forwards each ILog call, one to one, to the NLog logger method of the same level; LogProvider
 * creates these wrappers.
 */
using LorbeRel.Logging.Abstractions;

namespace LorbeRel.Logging;

/// <summary>
/// ILog written on an NLog logger.
/// </summary>
internal sealed class AppLog : ILog
{
    private readonly NLog.ILogger _logger;

    public AppLog(NLog.ILogger logger)
    {
        _logger = logger;
    }

    public void Debug(string message) => _logger.Debug(message);

    public void Info(string message) => _logger.Info(message);

    public void Warn(string message) => _logger.Warn(message);

    /// <summary>
    /// Error and ErrorException end in the same NLog call, with the exception before the message;
    /// they differ only in whether the exception may be left out.
    /// </summary>
    public void Error(string message, Exception exception = null) => _logger.Error(exception, message);

    public void ErrorException(string message, Exception exception) => _logger.Error(exception, message);

    public void Fatal(Exception exception, string message) => _logger.Fatal(exception, message);
}
