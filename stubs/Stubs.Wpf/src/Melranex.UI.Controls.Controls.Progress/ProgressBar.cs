// Stands in for the maker's UI controls library (Melranex.UI.Controls): its progress bar (plain WPF progress bar here).
namespace Melranex.UI.Controls.Controls.Progress
{
    public class ProgressBar : System.Windows.Controls.ProgressBar
    {
    }
}
