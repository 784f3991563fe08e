// Stands in for the maker's Aurora UI library (BrareVan.UI.Aurora.Controls): a clickable list row; raises Click on a left click.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace BrareVan.UI.Aurora.Controls.Controls.Lists
{
    public class ListItem : ContentControl
    {
        public static readonly RoutedEvent ClickEvent =
            EventManager.RegisterRoutedEvent(nameof(Click), RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ListItem));

        public event RoutedEventHandler Click
        {
            add => AddHandler(ClickEvent, value);
            remove => RemoveHandler(ClickEvent, value);
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            RaiseEvent(new RoutedEventArgs(ClickEvent, this));
        }
    }
}
