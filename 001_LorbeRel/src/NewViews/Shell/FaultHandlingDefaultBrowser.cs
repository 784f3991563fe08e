/*
 * Opens web addresses through an injected process launcher and turns any exception into a
 * localized error dialog with error, connection-issue and retry text, so callers are not handed
 * the exception. Open first awaits the URL validator and launches only when it reports true. A
 * false result does nothing and shows no dialog. OpenTrustedUrl skips validation and goes straight
 * to the launcher, with the same dialog on failure.
 */
using System;
using System.Threading.Tasks;
using LorbeRel.Core.Extensions;
using LorbeRel.Application.Core.Extensions;
using LorbeRel.Core.Interfaces.Application;
using LorbeRel.Core.Interfaces.MessageBoxes;
using LorbeRel.Core.Interfaces.Shell;
using LorbeRel.Resources;

namespace LorbeRel.NewViews.Shell
{
    public class FaultHandlingDefaultBrowser : IBrowser
    {
        private readonly IUrlValidator _urlValidator;
        private readonly IProcessLauncher _procLauncher;
        private readonly IMessageBoxesHandler _messageBoxesHandler;

        public FaultHandlingDefaultBrowser(
            IUrlValidator urlValidator,
            IProcessLauncher procLauncher,
            IMessageBoxesHandler messageBoxesHandler)
        {
            _urlValidator = urlValidator;
            _procLauncher = procLauncher;
            _messageBoxesHandler = messageBoxesHandler;
        }

        public async Task Open(string url)
        {
            try
            {
                // An exception from either the validator or the launcher reaches the same catch,
                // so both cases show one connection-issue message.
                if (await _urlValidator.ValidateUrl(url))
                {
                    _procLauncher.LaunchWebAddress(url);
                }
            }
            catch (Exception)
            {
                _messageBoxesHandler.ShowOkDialog(
                    TranslationKeys.Error.GetValue(),
                    TranslationKeys.InternetConnectionIssue.GetValue(),
                    TranslationKeys.Retry.GetValue(),
                    false,
                    false);
            }
        }

        public async Task OpenTrustedUrl(string url)
        {
            try
            {
                _procLauncher.LaunchWebAddress(url);
            }
            catch (Exception)
            {
                _messageBoxesHandler.ShowOkDialog(
                    TranslationKeys.Error.GetValue(),
                    TranslationKeys.InternetConnectionIssue.GetValue(),
                    TranslationKeys.Retry.GetValue(),
                    false,
                    false);
            }

            // The launch runs synchronously, so the returned task is already finished; this await
            // only fits the Task signature.
            await Task.CompletedTask;
        }
    }
}
