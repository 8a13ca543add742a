/*
 * Extends the store FeatureGame with an observable list of the Normal, Double and Triple cover
 * type names, built from the CoverType enum, for admin views to choose from.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using System.Collections.ObjectModel;
using Zendavia.Shared.Enums;
using System.Text.Json.Serialization;

namespace Zendavia.Models.Admins;

public partial class FeatureGame : Zendavia.Models.Stores.FeatureGame
{
    [ObservableProperty, JsonIgnore] private ObservableCollection<string> coverOptions =
    [
        CoverType.Normal.ToString(),
        CoverType.Double.ToString(),
        CoverType.Triple.ToString()
    ];
}
