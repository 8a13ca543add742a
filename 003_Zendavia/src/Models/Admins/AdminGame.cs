/*
 * Represents a game in the admin views, with observable scalar fields and four observable
 * collections of related sources, developers and publishers. Each collection starts empty rather
 * than null. Replacing a whole collection raises a property change, while edits inside one notify
 * through the collection itself.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Shared.Constants;
using Zendavia.Mvvm;

namespace Zendavia.Models.Admins;

public partial class AdminGame : ZendaviaPresentationObject
{

    [ObservableProperty]
    private long id;
    
    [ObservableProperty]
    private string name = string.Empty;

    [ObservableProperty]
    private string? cover;

    [ObservableProperty]
    private ObservableCollection<AdminExternalGameSource> externalGameSources = [];
    
    [ObservableProperty] 
    private ObservableCollection<AdminExternalProviderGameSource> externalProviderGameSources = [];

    [ObservableProperty] 
    private ObservableCollection<Developer> developers = [];
    
    [ObservableProperty] 
    private ObservableCollection<Publisher> publishers = [];

}
