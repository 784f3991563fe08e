/*
 * Code-behind that loads a XAML user control and adds one bindable ConnectButtonRadius value of
 * type Thickness.
 */
using System.Windows;
using System.Windows.Controls;

namespace LorbeRel.Views.Tray
{
    public partial class ConnectButtonView : UserControl
    {
        /// <summary>
        /// Typed as Thickness and defaulting to 14 on all four sides until markup or code sets
        /// another value.
        /// </summary>
        public static readonly DependencyProperty ConnectButtonRadiusProperty = DependencyProperty.Register(
                "ConnectButtonRadius",
                typeof(Thickness),
                typeof(ConnectButtonView),
                new PropertyMetadata(new Thickness(14)));
        
        public ConnectButtonView()
        {
            InitializeComponent();
        }

        public Thickness ConnectButtonRadius
        {
            get => (Thickness)GetValue(ConnectButtonRadiusProperty);
            set => SetValue(ConnectButtonRadiusProperty, value);
        }
    }
}
