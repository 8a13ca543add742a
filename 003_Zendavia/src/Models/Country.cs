/*
 * Bindable country record with currency conversion rates to and from USD. States and CountryIcon
 * are excluded from JSON serialization.
 */
using Zendavia.Models.Geography;
using System.Text.Json.Serialization;
using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Mvvm;

namespace Zendavia.Models;

public partial class Country : ZendaviaPresentationObject
{
    [ObservableProperty] private long id;

    [ObservableProperty] private string name = string.Empty;

    [ObservableProperty] private string currencyIso = string.Empty;

    [ObservableProperty] private string countryCode = string.Empty;

    [JsonIgnore] public Dictionary<long, State> States = new();

    /// <summary>
    /// Lowercases the code to build a file name, so "DE" gives "de.png". ToLower uses the current
    /// culture.
    /// </summary>
    [JsonIgnore] public string CountryIcon => CountryCode.ToLower() + ".png";

    [ObservableProperty] private decimal conversionRateToUSD;

    [ObservableProperty] private decimal conversionRateFromUSD;
}
