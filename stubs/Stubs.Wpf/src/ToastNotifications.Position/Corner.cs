// Stands in for ToastNotifications (not served): the corner of the parent window the messages sit in.
namespace ToastNotifications.Position
{
    public enum Corner
    {
        TopRight,
        TopLeft,
        BottomRight,
        BottomLeft
    }
}
