/*
 * Exposes four bindable values on an items control so that its template can choose which server
 * lists to show. The control only stores these values and applies no logic of its own. Each value
 * is a WPF dependency property registered without metadata. As a result, an unset list reads as
 * null, an unset flag reads as false, and no change callback runs when a value changes.
 */
using System.Collections;
using System.Windows;
using System.Windows.Controls;

namespace LorbeRel.Application.Core.Domain.Models.SidePanel.Servers;

/// <summary>
/// The side panel's server lists (servers, countries, recent connections) and whether each is shown; its items are the lists
/// that show them.
/// </summary>
public class CountryListGroup : ItemsControl
{
    public static readonly DependencyProperty ServersListProperty = DependencyProperty.Register(
        nameof(ServersList), typeof(IEnumerable), typeof(CountryListGroup));

    public static readonly DependencyProperty CountriesListProperty = DependencyProperty.Register(
        nameof(CountriesList), typeof(IEnumerable), typeof(CountryListGroup));

    public static readonly DependencyProperty CountriesListAvailableProperty = DependencyProperty.Register(
        nameof(CountriesListAvailable), typeof(bool), typeof(CountryListGroup));

    public static readonly DependencyProperty RecentConnectionsListVisibleProperty = DependencyProperty.Register(
        nameof(RecentConnectionsListVisible), typeof(bool), typeof(CountryListGroup));

    /// <summary>
    /// The wrapper only forwards to GetValue and SetValue. Bindings and XAML set the dependency
    /// property directly without calling this setter, so any logic added here would be skipped.
    /// </summary>
    public IEnumerable? ServersList
    {
        get => (IEnumerable?)GetValue(ServersListProperty);
        set => SetValue(ServersListProperty, value);
    }

    public IEnumerable? CountriesList
    {
        get => (IEnumerable?)GetValue(CountriesListProperty);
        set => SetValue(CountriesListProperty, value);
    }

    public bool CountriesListAvailable
    {
        get => (bool)GetValue(CountriesListAvailableProperty);
        set => SetValue(CountriesListAvailableProperty, value);
    }

    public bool RecentConnectionsListVisible
    {
        get => (bool)GetValue(RecentConnectionsListVisibleProperty);
        set => SetValue(RecentConnectionsListVisibleProperty, value);
    }
}
