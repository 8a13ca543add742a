using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Mvvm;
using Zendavia.Resources.Strings;
using Zendavia.Utilities;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace Zendavia.Models.Stores;

public partial class StoreGameSummary : ZendaviaPresentationObject, IStoreGame
{
    #region Properties

    /// <inheritdoc cref="IStoreGame.Id"/>
    [ObservableProperty]
    public partial long Id { get; set; }

    /// <inheritdoc cref="IStoreGame.Name"/>
    [ObservableProperty]
    public partial string Name { get; set; } = string.Empty;

    /// <inheritdoc cref="IStoreGame.Genres"/>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(Genre))]
    public partial ObservableCollection<string> Genres { get; set; } = [];
    /// <summary>
    /// Reads only the first genre, so an empty list yields null. It is refreshed only when the
    /// Genres collection is replaced; adding to or removing from the current collection raises no
    /// change for it.
    /// </summary>
    public string? Genre => Genres.FirstOrDefault();

    /// <inheritdoc cref="IStoreGame.Cover"/>
    [ObservableProperty]
    public partial string? Cover { get; set; }

    /// <inheritdoc cref="IStoreGame.CoverDouble"/>
    [ObservableProperty]
    public partial string? CoverDouble { get; set; }

    /// <inheritdoc cref="IStoreGame.CoverTriple"/>
    [ObservableProperty]
    public partial string? CoverTriple { get; set; }

    /// <inheritdoc cref="IStoreGame.TitleCard"/>
    [ObservableProperty]
    public partial string? TitleCard { get; set; }

    /// <inheritdoc cref="IStoreGame.Background"/>
    [ObservableProperty]
    public partial string? Background { get; set; }

    /// <inheritdoc cref="IStoreGame.BackgroundTitleCard"/>
    [ObservableProperty]
    public partial string? BackgroundTitleCard { get; set; }

    /// <inheritdoc cref="IStoreGame.PlayerModes"/>
    [ObservableProperty]
    public partial ObservableCollection<string> PlayerModes { get; set; } = [];

    /// <inheritdoc cref="IStoreGame.WhiteLabeled"/>
    [ObservableProperty]
    public partial bool WhiteLabeled { get; set; }

    /// <inheritdoc cref="IStoreGame.Wishlisted"/>
    [ObservableProperty]
    public partial bool Wishlisted { get; set; }

    /// <inheritdoc cref="IStoreGame.Developers"/>
    [ObservableProperty]
    public partial ObservableCollection<Developer> Developers { get; set; } = [];
    /// <summary>
    /// Developer name as a STRING as I cannot seem to bind $Item.Name.
    /// </summary>
    public string? DeveloperString => Developers.FirstOrDefault() is Developer developer ? developer.Name : "";

    /// <inheritdoc cref="IStoreGame.Publishers"/>
    [ObservableProperty]
    public partial ObservableCollection<Publisher> Publishers { get; set; } = [];
    /// <summary>
    /// Publisher name as a STRING as I cannot seem to bind $Item.Name.
    /// </summary>
    public string? PublisherString => Publishers.FirstOrDefault() is Publisher publisher ? publisher.Name : "";

    /// <inheritdoc cref="IStoreGame.OrganizationId"/>
    [ObservableProperty]
    public partial long OrganizationId { get; set; }

    /// <inheritdoc cref="IStoreGame.ReleaseDateUtc"/>
    [ObservableProperty]
    public partial DateTime? ReleaseDateUtc { get; set; }
    /// <summary>
    /// ReleaseDate Utc as string in AppCulture.
    /// </summary>
    public string ReleaseDateUtcAsString => ReleaseDateUtc?.ToString("d", AppCulture.Current) ?? "";

    /// <inheritdoc cref="IStoreGame.PreviewDateUtc"/>
    [ObservableProperty]
    public partial DateTime? PreviewDateUtc { get; set; }
    /// <summary>
    /// PreviewDate Utc as string in AppCulture.
    /// </summary>
    public string PreviewDateUtcAsString => PreviewDateUtc?.ToString("d", AppCulture.Current) ?? "";

    /// <inheritdoc cref="IStoreGame.PreorderDateUtc"/>
    [ObservableProperty]
    public partial DateTime? PreorderDateUtc { get; set; }
    /// <summary>
    /// PreorderDate Utc as string in AppCulture.
    /// </summary>
    public string PreorderDateUtcAsString => PreorderDateUtc?.ToString("d", AppCulture.Current) ?? "";

    /// <inheritdoc cref="IStoreGame.Price"/>
    [ObservableProperty]
    public partial decimal Price { get; set; }

    /// <inheritdoc cref="IStoreGame.Sale"/>
    [ObservableProperty]
    public partial decimal? Sale { get; set; }

    /// <inheritdoc cref="IStoreGame.Rating"/>
    [ObservableProperty]
    public partial ParentalRating? Rating { get; set; }

    /// <inheritdoc cref="IStoreGame.Identifier"/>
    public string? Identifier => Strings.Common_Items_Game;
    #endregion

    #region Inherited Properties

    /// <inheritdoc/>
    public bool IsPreviewReady => CheckPreviewStatus();

    /// <inheritdoc/>
    public bool IsPreOrderReady => CheckPreOrderStatus();
    #endregion

    #region Methods

    /// <summary>
    /// Check if Prewview is ready.
    /// </summary>
    /// <returns></returns>
    private bool CheckPreviewStatus()
    {
        // Check if preview date is set.
        if (PreviewDateUtc is null)
        {
            // No preview date means no preview window, whatever the release date.
            return false;
        }

        // Check if preview date is lower than today's date
        // and lower than the release date
        if (PreviewDateUtc != null
            && PreviewDateUtc < DateTime.UtcNow)
        {
            // A null release date makes this comparison false, so an open preview also needs a
            // known release date still in the future. For example, preview a week ago and release
            // tomorrow gives true; release yesterday gives false.
            return DateTime.UtcNow < ReleaseDateUtc;
        }

        // Reached when the preview date is now or later, so the window has not opened yet.
        return false;
    }

    /// <summary>
    /// Check if Pre-sale is Open.
    /// </summary>
    /// <returns></returns>
    private bool CheckPreOrderStatus()
    {
        // Check if preorder date is set
        if (PreorderDateUtc is null)
        {
            // No pre-order date means pre-orders are closed, whatever the release date.
            return false;
        }

        // Check if preorder date is lower than today's date
        // and lower than the release date
        if (PreorderDateUtc != null
            && PreorderDateUtc < DateTime.UtcNow)
        {
            // As with preview, a null or past release date closes the window; pre-order a day ago
            // and release next month gives true.
            return DateTime.UtcNow < ReleaseDateUtc;
        }

        // Reached when the pre-order date is now or later, so pre-orders have not opened yet.
        return false;
    }
    #endregion
}
