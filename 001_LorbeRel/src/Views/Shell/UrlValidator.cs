/*
 * Decides whether a URL may be opened. File URIs are rejected, and a host equal to the resiliency
 * URL is accepted at once. Any other URL passes only if its last two host labels, or its whole
 * absolute URL, match a whitelisted domain entry, ignoring case. Rejections and thrown exceptions
 * are sent to crash reporting with the URL, and the method returns false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LorbeRel.Core.Abstract.Log.Logging;
using LorbeRel.Core.Interfaces.Application;
using LorbeRel.Core.Interfaces.ErrorHandling;
using LorbeRel.Core.Interfaces.Settings;
using LorbeRel.Infrastructure.Common;

namespace LorbeRel.Views.Shell
{
    public class UrlValidator : IUrlValidator
    {
        private readonly ICrashReporting _crashReportingService;
        private readonly IAppSettingsManager _settingsManager;
        private readonly ILog _log = LogProvider.GetCurrentClassLogger();
        private readonly InternalResiliencyUrlContainer _internalUrls;

        public UrlValidator(ICrashReporting crashReportingService, IAppSettingsManager settingsManager, InternalResiliencyUrlContainer internalUrls)
        {
            _crashReportingService = crashReportingService;
            _settingsManager = settingsManager;
            _internalUrls = internalUrls;
        }

        public async Task<bool> ValidateUrl(string url)
        {
            // Holds the reason for rejection; if it is still null after the try block, the URL
            // passed.
            Exception wrongUriException = null;

            try
            {
                Uri uri = new Uri(url);
                string host = uri.Host;
                // Keeps only the last two labels, so "news.example.com" is checked against the
                // whitelist as "example.com".
                string hostParent = GetParentHostname(uri.Host);
                string absoluteUrl = uri.AbsoluteUri;

                if (uri.IsFile)
                {
                    wrongUriException = new UriFormatException(url);
                    _log.ErrorException($"Trying to open not webpage {url}", wrongUriException);
                }
                else if (await _internalUrls.ResiliencyUrls.Url == host)
                {
                    return true;
                }
                else
                {
                    var whitelistedDomains = await _settingsManager.WhitelistedDomains();
                    // Because All returns true on an empty list, an empty whitelist rejects every
                    // non-file URL whose host is not the resiliency host.
                    bool hostNotWhitelisted = whitelistedDomains.All(e => !e.Equals(hostParent, StringComparison.OrdinalIgnoreCase));
                    bool urlNotWhitelisted = (await _settingsManager.WhitelistedDomains()).All(e => !e.Equals(absoluteUrl, StringComparison.OrdinalIgnoreCase));

                    if (hostNotWhitelisted && urlNotWhitelisted)
                    {
                        wrongUriException = new UriFormatException(url);
                        _log.ErrorException($"{url} is not a whitelisted webpage", wrongUriException);
                    }
                }
            }
            catch (Exception e)
            {
                // Catches Uri constructor failures on null or malformed input, as well as failures
                // from the settings calls; these are reported but not logged.
                wrongUriException = e;
            }

            if (wrongUriException != null)
            {
                _crashReportingService.SendException(wrongUriException, new Dictionary<string, object> { { "WrongUri", url } }, true, true);
                return false;
            }

            return true;
        }

        /// <summary>
        /// With no dot in the name, the single part is returned unchanged, so "localhost" stays
        /// "localhost".
        /// </summary>
        private string GetParentHostname(string domain)
        {
            string[] parts = domain.Split('.');
            int count = parts.Length;
            if (count > 1)
            {
                return parts[count - 2] + "." + parts[count - 1];
            }

            return parts[0];
        }
    }
}
