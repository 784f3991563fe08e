/*
 * Runs a Caliburn.Micro action as the base class does but catches any exception it throws, builds
 * a trail of the element's logical ancestors and hands both to an optional callback wrapped in an
 * MVVMException. With the parameterless constructor there is no callback, so failures are
 * swallowed without a report.
 */
using Caliburn.Micro;
using LorbeRel.Core.Errors;
using System;
using System.Text;
using System.Windows;

namespace LorbeRel.Application
{
    /// <summary>
    /// This is fix for Caliburn.Micro Actions method invocations https://github.com/Caliburn-Micro/Caliburn.Micro/issues/498
    /// Reports exceptions to the error action instead of blowing up the application silently
    /// </summary>
    public class SilentActionMessage : ActionMessage
    {
        private const string LevelSeparator = " => ";
        /// <summary>
        /// Null when the parameterless constructor was used.
        /// </summary>
        private readonly Action<MVVMException>? _errorAction;

        public SilentActionMessage()
        { 
        }

        public SilentActionMessage(Action<MVVMException> errorAction)
        {
            _errorAction = errorAction;
        }

        protected override void Invoke(object? eventArgs)
        {
            try
            {
                base.Invoke(eventArgs);
            }
            catch (Exception exception)
            {
                // The trail is built only when a failure occurs, so successful invocations do none
                // of this work.
                StringBuilder errorElementHistory = new StringBuilder();

                LogVisualTreeRecursively(AssociatedObject, errorElementHistory);

                string elementHistory = errorElementHistory.ToString();

                if (_errorAction is not null)
                {
                    MVVMException exceptionToInject =
                        new MVVMException(
                            $"couldn't invoke the Action {MethodName} , Trail to the SilentActionMessage: {elementHistory}",
                            exception, elementHistory);

                    _errorAction(exceptionToInject);
                }
            }
        }

        private static void LogVisualTreeRecursively(FrameworkElement? frameworkElement, StringBuilder stringBuilder)
        {
            if (frameworkElement is null) return;

            // The parent chain is walked before anything is appended, so the root comes first: a
            // Button in a Grid in a Window yields the ToString text of each, joined as "Window =>
            // Grid => Button".
            if (frameworkElement.Parent is not null)
            {
                // A parent that isn't a FrameworkElement casts to null, which ends the walk at
                // that level.
                LogVisualTreeRecursively(frameworkElement.Parent as FrameworkElement, stringBuilder);
                stringBuilder.Append(LevelSeparator);
            }

            stringBuilder.Append(frameworkElement);
        }
    }
}
