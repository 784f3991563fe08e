// Stands in for the maker's older UI library (Nord.UI.Controls): the names of its icons (those the app uses).
namespace Nord.UI.Controls.Controls.Icons
{
    public enum IconTypes
    {
        ArrowDownload
    }
}
