// Stands in for the maker's Aurora UI library (BrareVan.UI.Aurora.Controls): the base of a toast's content (plain user control).
using System.Windows.Controls;

namespace BrareVan.UI.Aurora.Controls.Controls.Notifications
{
    public class ToastNotification : UserControl
    {
    }
}
