// Stands in for the maker's logging library (BrareVan.Infrastructure.Logging.FallbackLoggerFactory): a logger factory
// that works before the app's logging is set up, writing to its own file ("<application>-${shortdate}-<name>.nwl").
using System.Collections.Concurrent;
using BrareVan.Infrastructure.Logging.Extensions;
using Microsoft.Extensions.Logging;
using NLog.Extensions.Logging;

namespace BrareVan.Infrastructure.Logging
{
    public static class FallbackLoggerFactory
    {
        private static readonly ConcurrentDictionary<LogPathInfo, ILoggerFactory> _factories = new ConcurrentDictionary<LogPathInfo, ILoggerFactory>();

        public static ILoggerFactory GetOrAdd(in LogPathInfo path)
        {
            var info = path;
            return _factories.GetOrAdd(info, _ =>
            {
                var configuration = new LoggingConfigurationBuilder()
                    .ToFiles(files => files.UsePath(info.Folder).ToFile(file => file.WithFileName($"{info.ApplicationName}-{info.Name}")));
                // A log factory of its own, so the app's logging set-up is left alone.
                var logFactory = new NLog.LogFactory(BrareVan.Infrastructure.Logging.Extensions.LoggingBuilderExtensions.ToNLog(configuration));
                return LoggerFactory.Create(builder => builder.AddNLog(_ => logFactory));
            });
        }
    }
}
