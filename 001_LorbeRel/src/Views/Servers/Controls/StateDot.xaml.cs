/*
 * User control with a State dependency property of type VpnState for its XAML to render. It also
 * raises PropertyChanged when State is set through the CLR property.
 */
using LorbeRel.Core.Models.Vpn;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace LorbeRel.Views.Servers.Controls
{
    /// <summary>
    /// Interaction logic for StateDot.xaml
    /// </summary>
    public partial class StateDot : UserControl, INotifyPropertyChanged
    {
        public static readonly DependencyProperty StateProperty = DependencyProperty.Register(
            "State",
            typeof(VpnState),
            typeof(StateDot),
            new PropertyMetadata(default(VpnState))
        );

        public VpnState State
        {
            get => (VpnState)GetValue(StateProperty);
            set
            {
                SetValue(StateProperty, value);
                // This fires only for assignments made through this accessor; bindings, styles and
                // animations set StateProperty directly and raise no PropertyChanged.
                OnPropertyChanged(nameof(State));
            }
        }

        public StateDot()
        {
            InitializeComponent();
        }


        protected virtual void OnPropertyChanged(string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
