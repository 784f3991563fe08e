// Stands in for the maker's Aurora UI library (BrareVan.UI.Aurora.Controls): an element with rounded corners.
using System.Windows;

namespace BrareVan.UI.Aurora.Controls.Shared
{
    public interface ICornerRadius
    {
        CornerRadius CornerRadius { get; set; }
    }
}
