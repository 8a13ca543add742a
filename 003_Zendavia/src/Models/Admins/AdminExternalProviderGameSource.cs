/*
 * Holds one link between a game and an external provider's entry, as observable fields for admin
 * data binding. The generated properties raise change notifications, while the two date strings
 * and SourceName are computed from those fields each time they are read.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Mvvm;
using Zendavia.Shared.Constants;

namespace Zendavia.Models.Admins;

public partial class AdminExternalProviderGameSource : ZendaviaPresentationObject
{
    [ObservableProperty]
    private long id;

    [ObservableProperty]
    private DateTime createdDate;

    [ObservableProperty]
    private DateTime updatedDate;

    [ObservableProperty] 
    private long gameSourceId = 1L;
    
    [ObservableProperty]
    private string externalId = string.Empty;

    [ObservableProperty]
    private bool available;
    
    [ObservableProperty]
    private bool freeToPlay;
    
    /// <summary>
    /// Custom format gives two-digit month, day and year, and the "/" becomes the current culture's
    /// date separator.
    /// </summary>
    public string CreatedDateString => CreatedDate.ToString("MM/dd/yy");
    
    public string UpdatedDateString => UpdatedDate.ToString("MM/dd/yy");

    public string SourceName => ProductSourceTypes.IdToDisplayName(GameSourceId);

}
