/*
 * Holds two observable lists of game mod summaries, one of latest and one of popular mods, each
 * starting empty.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Mvvm;

namespace Zendavia.Models;

public partial class GameDetailsMods : ZendaviaPresentationObject
{
    [ObservableProperty] private ObservableCollection<GameModSummary> latestMods = [];
    [ObservableProperty] private ObservableCollection<GameModSummary> popularMods = [];
}
