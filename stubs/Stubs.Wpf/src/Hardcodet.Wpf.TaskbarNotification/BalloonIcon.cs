// Stands in for Hardcodet.NotifyIcon.Wpf (not served): the icon of a balloon tip.
namespace Hardcodet.Wpf.TaskbarNotification
{
    public enum BalloonIcon
    {
        None,
        Info,
        Warning,
        Error
    }
}
