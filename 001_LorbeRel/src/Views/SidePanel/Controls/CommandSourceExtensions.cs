using System.Windows;
using System.Windows.Input;

namespace LorbeRel.Views.SidePanel.Controls
{
    /// <summary>
    /// Helpers so custom controls can check and run their ICommand the same way WPF buttons and
    /// menu items do.
    /// </summary>
    internal static class CommandSourceExtensions
    {
        // Calling ICommand.CanExecute directly doesn't work with RoutedCommand, because it needs an IInputElement
        // as the CommandTarget in order to properly propagate the command through the tree. So we have to ascertain
        // that we not just get the commandParameter and call CanExecute, but also the command as well as the command target.
        internal static bool CanExecuteCommandSource(this ICommandSource commandSource)
        {
            var command = commandSource.Command;

            if (command is null)
            {
                // No command bound means the source reports it cannot run, so callers can disable
                // it.
                return false;
            }

            var parameter = commandSource.CommandParameter;
            IInputElement? target = commandSource.CommandTarget;
            if (command is RoutedCommand routedCommand)
            {
                // we found a RoutedCommand and didn't have an explicit command target to use
                // -> so we can try the CommandSource itself as fall-back
                target ??= commandSource as IInputElement;

                return routedCommand.CanExecute(parameter, target);
            }
            else
            {
                // Plain commands ignore the target; only the parameter is passed.
                return command.CanExecute(parameter);
            }
        }

        /// <summary>
        /// Mirrors CanExecuteCommandSource and re-checks CanExecute first, so a disabled command is
        /// never executed even if the caller skipped the check.
        /// </summary>
        internal static void ExecuteCommandSource(this ICommandSource commandSource)
        {
            var command = commandSource.Command;

            if (command is null)
            {
                // A null command is a no-op rather than an error.
                return;
            }

            var parameter = commandSource.CommandParameter;
            IInputElement? target = commandSource.CommandTarget;
            if (command is RoutedCommand routedCommand)
            {
                // we found a RoutedCommand and didn't have an explicit command target to use
                // -> so we can try the CommandSource itself as fall-back
                target ??= commandSource as IInputElement;

                if (routedCommand.CanExecute(parameter, target))
                {
                    routedCommand.Execute(parameter, target);
                }
            }
            else
            {
                if (command.CanExecute(parameter))
                {
                    command.Execute(parameter);
                }
            }
        }
    }
}
