/*
 * Window type for the main shell; its constructor adds nothing beyond the base Window setup.
 */
using System.Windows;

namespace LorbeRel.DiagnosticsTool.Views
{
    public partial class ShellView : Window
    {
        public ShellView()
        {
        }
    }
}
