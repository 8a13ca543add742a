/*
 * Observable model for an external provider product, shaped like ProspectiveExternalProduct.
 * Generated properties notify on change, and setting ProductSourceId also notifies
 * ProductSourceName.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Mvvm;
using Zendavia.Shared.Constants;

namespace Zendavia.Models;

public partial class ProspectiveExternalProviderProduct : ZendaviaPresentationObject
{
    #region Properties

    [ObservableProperty]
    private long id;
    [ObservableProperty]
    private string productType = "";
    [ObservableProperty]
    private string externalId = string.Empty;
    [ObservableProperty]
    private string name = string.Empty;

    #endregion

    #region Presentation Properties

    [NotifyPropertyChangedFor(nameof(ProductSourceName))]
    [ObservableProperty]
    private long productSourceId;

    public string ProductSourceName
    {
        get
        {
            // The display name is worked out on each read, so the linked notification on
            // ProductSourceId is what refreshes bound views.
            return ProductSourceTypes.IdToDisplayName(ProductSourceId);
        }
    }

    #endregion
}
