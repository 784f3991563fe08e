/*
 * Code-behind for the connect-button view, exposing a bindable ConnectButtonRadius of type
 * Thickness that XAML can set or bind.
 */
using System.Windows;
using System.Windows.Controls;

namespace LorbeRel.Views.Header
{
  /// <summary>
  /// Interaction logic for ConnectButtonView.xaml
  /// </summary>
  public partial class ConnectButtonView : UserControl
  {
    /// <summary>
    /// Defaults to a uniform Thickness of 14 on every side when nothing sets or binds the property.
    /// </summary>
    public static readonly DependencyProperty ConnectButtonRadiusProperty = DependencyProperty.Register("ConnectButtonRadius", typeof(Thickness), typeof(ConnectButtonView), new PropertyMetadata(new Thickness(14)));

    public ConnectButtonView() => InitializeComponent();

    public Thickness ConnectButtonRadius
    {
      get => (Thickness) GetValue(ConnectButtonRadiusProperty);
      set => SetValue(ConnectButtonRadiusProperty, value);
    }
  }
}
