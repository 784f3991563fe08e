// Stands in for the maker's UI controls library (Melranex.UI.Controls): the names of its icons (those the app uses).
namespace Melranex.UI.Controls.Controls.Icons
{
    public enum IconTypes
    {
        Debug,
        File24AudioOutline,
        File24Blank,
        File24ExecOutline,
        File24ImageOutline,
        File24MediaOutline,
        File24TextOutline,
        File24ZipOutline,
        FolderOut24,
        Triangle
    }
}
