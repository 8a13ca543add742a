/*
 * Presents one local game for viewing and editing, so that edits stay in a separate draft until
 * they are saved. Each public proxy property reads the draft while EditMode is true and the source
 * object otherwise. Turning edit mode on copies the source into the draft fields, and
 * OnEditModeChanged then re-raises every proxy so bindings switch over. Each change to a draft
 * field or draft collection recomputes IsDirty against the source. The Edit commands open popups
 * and the Pick commands open file pickers, and both write only to the draft. Save copies the draft
 * back and leaves edit mode, and ToLaunchSnapshot builds a copy from the draft while editing.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Maui;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Controls.Popups;
using Zendavia.Models;
using Zendavia.Models.Accounts;
using Zendavia.Mvvm;
using Zendavia.Resources.Strings;
using Zendavia.Services.Popups;
using Zendavia.Shared.Dtos.v1;
using Zendavia.Utilities;

namespace Zendavia.ViewModels.LocalLibrary;

/// <summary>
/// Wraps a <see cref="LocalGameDetails"/> with an edit-mode toggle.
/// In edit mode, user choices are held in a private draft and only
/// flushed back to the source DTO when <see cref="Save"/> is called.
/// </summary>
public partial class EditableLocalGameDetails : ZendaviaViewModel
{
    /// <summary>
    /// The source object is what the proxies read outside edit mode and what RecalculateIsDirty
    /// compares against; only CommitDraftToSource writes to it.
    /// </summary>
    private readonly LocalGameDetails _localGameDetails;
    private readonly IZendaviaPopupPresenter _popupPresenter;

    /// <summary>
    /// Setting this runs OnEditModeChanged, which fills the draft from the source when the value
    /// becomes true and re-raises all proxy properties in both directions.
    /// </summary>
    [ObservableProperty]
    private bool editMode;

    /// <summary>
    /// This is true only while editing and only while some draft value differs from the source;
    /// RecalculateIsDirty sets it, and leaving edit mode clears it.
    /// </summary>
    [ObservableProperty]
    private bool isDirty;

    // --- Draft fields --------------------------------------------------

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(Name))]
    private string editName = string.Empty;

    /// <summary>
    /// Like the other draft fields, a change here raises the matching proxy property so bindings
    /// update while editing, and also runs a generated OnEdit…Changed hook that recomputes IsDirty.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(FilePath))]
    private string? editFilePath;

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(Description))]
    private string editDescription;

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(ReleaseDateUtc))]
    [NotifyPropertyChangedFor(nameof(ReleaseDateString))]
    private DateTime? editReleaseDateUtc;

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(Background))]
    private string editBackground;

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(BackgroundTitleCard))]
    private string editBackgroundTitleCard;

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(Cover))]
    private string editCover;

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(Icon))]
    [NotifyPropertyChangedFor(nameof(HasIcon))]
    private string? editIcon;

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(Rating))]
    private ParentalRating? editRating;

    /// <summary>
    /// Field initializers bypass the generated setter, so these starting empty collections get no
    /// CollectionChanged handler; hooking begins with the first assignment in
    /// HydrateDraftFromSource.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(Media))]
    private ObservableCollection<GameMedium> editMedia = [];

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(Publishers))]
    [NotifyPropertyChangedFor(nameof(Publisher))]
    private ObservableCollection<PublisherDto> editPublishers = [];

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(Developers))]
    [NotifyPropertyChangedFor(nameof(Developer))]
    private ObservableCollection<DeveloperDto> editDevelopers = [];

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(Genres))]
    private ObservableCollection<GamingGenre> editGenres = [];

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(Tags))]
    private ObservableCollection<string> editTags = [];

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(Vibes))]
    private ObservableCollection<string> editVibes = [];

    /// <summary>
    /// These are the choices handed to the genre popup; the default is an empty array, so the
    /// caller must set the real list before EditGenresAsync is run.
    /// </summary>
    public IReadOnlyCollection<GamingGenre> AvailableGenres { get; set; } = Array.Empty<GamingGenre>();

    // -------------------------------------------------------------------

    public EditableLocalGameDetails(
        ViewModelDeps deps,
        LocalGameDetails localGameDetails,
        IZendaviaPopupPresenter popupPresenter)
        : base(deps)
    {
        _localGameDetails = localGameDetails;
        _popupPresenter = popupPresenter;
    }

    /// <summary>
    /// This exposes the source object itself, unaffected by edit mode or by unsaved draft values.
    /// </summary>
    public LocalGameDetails Game => _localGameDetails;

    // --- Edit mode toggle --------------------------------------------

    [RelayCommand]
    private void ToggleEditMode() => EditMode = !EditMode;

    /// <summary>
    /// Commits every draft value back into the underlying
    /// <see cref="LocalGameDetails"/> and exits edit mode.
    /// </summary>
    public void Save()
    {
        // The commit runs before leaving edit mode, because the notifications raised on the way
        // out make bindings re-read the source, which must already hold the saved values.
        CommitDraftToSource();
        ToggleEditMode();
    }

    // --- Proxy properties (source vs draft) --------------------------

    public string Name => EditMode ? EditName : _localGameDetails.Name;
    /// <summary>
    /// Each proxy returns the draft while editing and the source otherwise; because that choice
    /// flips with EditMode, OnEditModeChanged raises every proxy by name.
    /// </summary>
    public string? FilePath => EditMode ? EditFilePath : _localGameDetails.FilePath;
    public string Description => EditMode ? EditDescription : _localGameDetails.Description;

    public DateTime? ReleaseDateUtc => EditMode ? EditReleaseDateUtc : _localGameDetails.ReleaseDateUtc;

    /// <summary>
    /// This follows the ReleaseDateUtc proxy and formats it with the short date pattern of
    /// AppCulture.Current; a null date gives an empty string.
    /// </summary>
    public string ReleaseDateString =>
        ReleaseDateUtc?.ToString("d", AppCulture.Current) ?? "";

    public string Background => EditMode ? EditBackground : _localGameDetails.Background;
    public string BackgroundTitleCard => EditMode ? EditBackgroundTitleCard : _localGameDetails.BackgroundTitleCard;
    public string Cover => EditMode ? EditCover : _localGameDetails.Cover;
    public string? Icon => EditMode ? EditIcon : _localGameDetails.Icon;
    /// <summary>
    /// While editing, any non-null draft icon path counts as having an icon; outside edit mode the
    /// source's own HasIcon is used.
    /// </summary>
    public bool HasIcon => EditMode ? EditIcon is not null : _localGameDetails.HasIcon;

    public ParentalRating? Rating => EditMode ? EditRating : _localGameDetails.Rating;

    public ObservableCollection<GameMedium> Media => EditMode ? EditMedia : _localGameDetails.Media;
    public ObservableCollection<PublisherDto> Publishers => EditMode ? EditPublishers : _localGameDetails.Publishers;

    /// <summary>
    /// Only the first entry's name is shown; an empty list, or a first entry with a null name,
    /// gives null.
    /// </summary>
    public string? Publisher => EditMode
        ? EditPublishers.FirstOrDefault()?.Name
        : Publishers.FirstOrDefault()?.Name;
    public ObservableCollection<DeveloperDto> Developers => EditMode ? EditDevelopers : _localGameDetails.Developers;

    public string? Developer => EditMode
        ? EditDevelopers.FirstOrDefault()?.Name
        : Developers.FirstOrDefault()?.Name;
    public ObservableCollection<GamingGenre> Genres => EditMode ? EditGenres : _localGameDetails.Genres;
    public ObservableCollection<string> Tags => EditMode ? EditTags : _localGameDetails.Tags;
    public ObservableCollection<string> Vibes => EditMode ? EditVibes : _localGameDetails.Vibes;

    // --- Draft sync --------------------------------------------------

    /// <summary>
    /// Pulls current values from the source DTO into the draft
    /// observable properties. Called when entering edit mode.
    /// </summary>
    private void HydrateDraftFromSource()
    {
        // This runs from OnEditModeChanged after EditMode is already true, so each assignment
        // fires its change hook and recomputes IsDirty against a partly filled draft;
        // OnEditModeChanged clears IsDirty afterwards.
        EditName = _localGameDetails.Name;
        EditFilePath = _localGameDetails.FilePath;
        EditDescription = _localGameDetails.Description;
        EditReleaseDateUtc = _localGameDetails.ReleaseDateUtc;
        EditBackground = _localGameDetails.Background;
        EditBackgroundTitleCard = _localGameDetails.BackgroundTitleCard;
        EditCover = _localGameDetails.Cover;
        EditIcon = _localGameDetails.Icon;
        EditRating = _localGameDetails.Rating;

        // The lists are copied so that adding to or removing from a draft collection never changes
        // the source's collections; each assignment also re-hooks the new collection's
        // CollectionChanged.
        EditMedia = new ObservableCollection<GameMedium>(_localGameDetails.Media);
        EditPublishers = new ObservableCollection<PublisherDto>(_localGameDetails.Publishers);
        EditDevelopers = new ObservableCollection<DeveloperDto>(_localGameDetails.Developers);
        EditGenres = new ObservableCollection<GamingGenre>(_localGameDetails.Genres);
        EditTags = new ObservableCollection<string>(_localGameDetails.Tags);
        EditVibes = new ObservableCollection<string>(_localGameDetails.Vibes);
    }

    /// <summary>
    /// Pushes draft values back onto the source DTO. Called on save.
    /// </summary>
    private void CommitDraftToSource()
    {
        // Scalar values are written straight onto the source; string and nullable values are
        // assigned as they are.
        _localGameDetails.Name = EditName;
        _localGameDetails.FilePath = EditFilePath;
        _localGameDetails.Description = EditDescription;
        _localGameDetails.ReleaseDateUtc = EditReleaseDateUtc;
        _localGameDetails.Background = EditBackground;
        _localGameDetails.BackgroundTitleCard = EditBackgroundTitleCard;
        _localGameDetails.Cover = EditCover;
        _localGameDetails.Icon = EditIcon;
        _localGameDetails.Rating = EditRating;

        // The source receives fresh copies, so later changes to the draft collections stay
        // separate from the saved ones; code holding the source's previous collection instances
        // will not see the new values.
        _localGameDetails.Media = new ObservableCollection<GameMedium>(EditMedia);
        _localGameDetails.Publishers = new ObservableCollection<PublisherDto>(EditPublishers);
        _localGameDetails.Developers = new ObservableCollection<DeveloperDto>(EditDevelopers);
        _localGameDetails.Genres = new ObservableCollection<GamingGenre>(EditGenres);
        _localGameDetails.Tags = new ObservableCollection<string>(EditTags);
        _localGameDetails.Vibes = new ObservableCollection<string>(EditVibes);
    }

    // --- Property change hooks ---------------------------------------

    partial void OnEditModeChanged(bool value)
    {
        // The draft is filled before any notification is raised, so the proxies raised below
        // already read complete draft values when the mode turns on.
        if (value)
            HydrateDraftFromSource();

        // This clears any transient dirty state left by hydration, and any stale dirty state on
        // leaving edit mode.
        IsDirty = false;

        // Every proxy is raised because each one has just switched between draft and source.
        OnPropertyChanged(nameof(Name));
        OnPropertyChanged(nameof(FilePath));
        OnPropertyChanged(nameof(Description));
        OnPropertyChanged(nameof(ReleaseDateUtc));
        OnPropertyChanged(nameof(ReleaseDateString));
        OnPropertyChanged(nameof(Background));
        OnPropertyChanged(nameof(BackgroundTitleCard));
        OnPropertyChanged(nameof(Cover));
        OnPropertyChanged(nameof(Icon));
        OnPropertyChanged(nameof(HasIcon));
        OnPropertyChanged(nameof(Rating));
        OnPropertyChanged(nameof(Media));
        OnPropertyChanged(nameof(Publishers));
        OnPropertyChanged(nameof(Publisher));
        OnPropertyChanged(nameof(Developers));
        OnPropertyChanged(nameof(Developer));
        OnPropertyChanged(nameof(Genres));
        OnPropertyChanged(nameof(Tags));
        OnPropertyChanged(nameof(Vibes));
    }

    partial void OnEditNameChanged(string value) => RecalculateIsDirty();

    partial void OnEditFilePathChanged(string? value) => RecalculateIsDirty();

    partial void OnEditDescriptionChanged(string value) => RecalculateIsDirty();

    partial void OnEditReleaseDateUtcChanged(DateTime? value) => RecalculateIsDirty();

    partial void OnEditBackgroundChanged(string value) => RecalculateIsDirty();

    partial void OnEditBackgroundTitleCardChanged(string value) => RecalculateIsDirty();

    partial void OnEditCoverChanged(string value) => RecalculateIsDirty();

    partial void OnEditIconChanged(string? value) => RecalculateIsDirty();

    partial void OnEditRatingChanged(ParentalRating? value) => RecalculateIsDirty();

    partial void OnEditMediaChanged(ObservableCollection<GameMedium> value)
    {
        HookCollection(value, OnEditMediaCollectionChanged);
        RecalculateIsDirty();
    }

    partial void OnEditMediaChanged(ObservableCollection<GameMedium> oldValue, ObservableCollection<GameMedium> newValue)
    {
        // The handler is removed from the replaced collection so that changes to a discarded draft
        // list no longer recompute IsDirty.
        UnhookCollection(oldValue, OnEditMediaCollectionChanged);
        HookCollection(newValue, OnEditMediaCollectionChanged);
        RecalculateIsDirty();
    }

    partial void OnEditPublishersChanged(ObservableCollection<PublisherDto> value)
    {
        HookCollection(value, OnEditPublishersCollectionChanged);
        RecalculateIsDirty();
    }

    partial void OnEditPublishersChanged(ObservableCollection<PublisherDto> oldValue, ObservableCollection<PublisherDto> newValue)
    {
        UnhookCollection(oldValue, OnEditPublishersCollectionChanged);
        HookCollection(newValue, OnEditPublishersCollectionChanged);
        RecalculateIsDirty();
    }

    partial void OnEditDevelopersChanged(ObservableCollection<DeveloperDto> value)
    {
        HookCollection(value, OnEditDevelopersCollectionChanged);
        RecalculateIsDirty();
    }

    partial void OnEditDevelopersChanged(ObservableCollection<DeveloperDto> oldValue, ObservableCollection<DeveloperDto> newValue)
    {
        UnhookCollection(oldValue, OnEditDevelopersCollectionChanged);
        HookCollection(newValue, OnEditDevelopersCollectionChanged);
        RecalculateIsDirty();
    }

    partial void OnEditGenresChanged(ObservableCollection<GamingGenre> value)
    {
        HookCollection(value, OnEditGenresCollectionChanged);
        RecalculateIsDirty();
    }

    partial void OnEditGenresChanged(ObservableCollection<GamingGenre> oldValue, ObservableCollection<GamingGenre> newValue)
    {
        UnhookCollection(oldValue, OnEditGenresCollectionChanged);
        HookCollection(newValue, OnEditGenresCollectionChanged);
        RecalculateIsDirty();
    }

    partial void OnEditTagsChanged(ObservableCollection<string> value)
    {
        HookCollection(value, OnEditTagsCollectionChanged);
        RecalculateIsDirty();
    }

    partial void OnEditTagsChanged(ObservableCollection<string> oldValue, ObservableCollection<string> newValue)
    {
        UnhookCollection(oldValue, OnEditTagsCollectionChanged);
        HookCollection(newValue, OnEditTagsCollectionChanged);
        RecalculateIsDirty();
    }

    partial void OnEditVibesChanged(ObservableCollection<string> value)
    {
        HookCollection(value, OnEditVibesCollectionChanged);
        RecalculateIsDirty();
    }

    partial void OnEditVibesChanged(ObservableCollection<string> oldValue, ObservableCollection<string> newValue)
    {
        UnhookCollection(oldValue, OnEditVibesCollectionChanged);
        HookCollection(newValue, OnEditVibesCollectionChanged);
        RecalculateIsDirty();
    }

    // --- Collection subscriptions ------------------------------------

    private void OnEditMediaCollectionChanged(object? sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
        // Adds, removes and moves inside a draft collection do not change the property itself, so
        // only this handler detects them.
        RecalculateIsDirty();
    }

    private void OnEditPublishersCollectionChanged(object? sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
        RecalculateIsDirty();
    }

    private void OnEditDevelopersCollectionChanged(object? sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
        RecalculateIsDirty();
    }

    private void OnEditGenresCollectionChanged(object? sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
        RecalculateIsDirty();
    }

    private void OnEditTagsCollectionChanged(object? sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
        RecalculateIsDirty();
    }

    private void OnEditVibesCollectionChanged(object? sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
        RecalculateIsDirty();
    }

    private static void HookCollection<T>(ObservableCollection<T>? collection, System.Collections.Specialized.NotifyCollectionChangedEventHandler handler)
    {
        // A null collection is skipped, so a null draft or old value causes no exception here.
        if (collection is null)
            return;

        collection.CollectionChanged += handler;
    }

    private static void UnhookCollection<T>(ObservableCollection<T>? collection, System.Collections.Specialized.NotifyCollectionChangedEventHandler handler)
    {
        if (collection is null)
            return;

        collection.CollectionChanged -= handler;
    }

    // --- Dirty flag --------------------------------------------------

    private void RecalculateIsDirty()
    {
        // Outside edit mode the draft is not shown, so it can never count as dirty.
        if (!EditMode)
        {
            IsDirty = false;
            return;
        }

        // Strings, dates and the rating are compared with !=, and collections are compared with
        // SequenceEqual, which respects order and uses each element type's default equality. For
        // example, tags ["a","b"] against a source with ["b","a"] count as dirty.
        IsDirty = EditName != _localGameDetails.Name
            || EditFilePath != _localGameDetails.FilePath
            || EditDescription != _localGameDetails.Description
            || EditReleaseDateUtc != _localGameDetails.ReleaseDateUtc
            || EditBackground != _localGameDetails.Background
            || EditBackgroundTitleCard != _localGameDetails.BackgroundTitleCard
            || EditCover != _localGameDetails.Cover
            || EditIcon != _localGameDetails.Icon
            || EditRating != _localGameDetails.Rating
            || !EditMedia.SequenceEqual(_localGameDetails.Media)
            || !EditPublishers.SequenceEqual(_localGameDetails.Publishers)
            || !EditDevelopers.SequenceEqual(_localGameDetails.Developers)
            || !EditGenres.SequenceEqual(_localGameDetails.Genres)
            || !EditTags.SequenceEqual(_localGameDetails.Tags)
            || !EditVibes.SequenceEqual(_localGameDetails.Vibes);
    }

    // --- Edit commands (opens a popup, updates the draft when closed) -

    [RelayCommand]
    private async Task EditNameAsync()
    {
        // Each command builds a new popup and subscribes to Completed before showing it, so the
        // result reaches the draft and handlers do not pile up across runs.
        var popup = new EditStringPopup(EditName, Strings.Common_Misc_Name);
        popup.Completed += result =>
        {
            // A null result is ignored and keeps the current draft name.
            if (result is not null)
                EditName = result;
        };

        await _popupPresenter.ShowAsync(popup, PopupHost.Active);
    }

    [RelayCommand]
    private async Task EditDescriptionAsync()
    {
        var popup = new EditStringPopup(EditDescription, Strings.Common_Misc_Description);
        popup.Completed += result =>
        {
            if (result is not null)
                EditDescription = result;
        };

        await _popupPresenter.ShowAsync(popup, PopupHost.Active);
    }

    [RelayCommand]
    private async Task EditReleaseDateAsync()
    {
        var popup = new EditDatePopup(
            EditReleaseDateUtc,
            Strings.Common_Store_ReleaseDate);

        popup.Completed += result =>
        {
            // A null result is ignored, so the draft date stays as it was.
            if (result != null)
                EditReleaseDateUtc = result;
        };

        await _popupPresenter.ShowAsync(popup, PopupHost.Active);
    }

    [RelayCommand]
    private async Task EditPublishersAsync()
    {
        // The popup edits plain names; a publisher with a null name is shown as an empty string.
        var popup = new EditStringListPopup(EditPublishers.Select(x => x.Name ?? string.Empty).ToList(), null);
        popup.Completed += result =>
        {
            if (result is null)
                return;

            // Blank entries are dropped and the others are trimmed into new DTOs that carry only
            // Name. For example, [" Foo ", "", "  "] becomes a single publisher named "Foo".
            EditPublishers = new ObservableCollection<PublisherDto>(
                result.Where(x => !string.IsNullOrWhiteSpace(x))
                    .Select(x => new PublisherDto { Name = x.Trim() }));
        };

        await _popupPresenter.ShowAsync(popup, PopupHost.Active);
    }

    [RelayCommand]
    private async Task EditDevelopersAsync()
    {
        var popup = new EditStringListPopup(EditDevelopers.Select(x => x.Name ?? string.Empty).ToList(), null);
        popup.Completed += result =>
        {
            if (result is null)
                return;

            EditDevelopers = new ObservableCollection<DeveloperDto>(
                result.Where(x => !string.IsNullOrWhiteSpace(x))
                    .Select(x => new DeveloperDto { Name = x.Trim() }));
        };

        await _popupPresenter.ShowAsync(popup, PopupHost.Active);
    }

    [RelayCommand]
    private async Task EditTagsAsync()
    {
        // Tags are passed as the draft collection itself, and the result is copied into a new
        // collection with no trimming or filtering.
        var popup = new EditStringListPopup(EditTags);
        popup.Completed += result =>
        {
            if (result is not null)
                EditTags = new ObservableCollection<string>(result);
        };

        await _popupPresenter.ShowAsync(popup, PopupHost.Active);
    }

    [RelayCommand]
    private async Task EditVibesAsync()
    {
        var popup = new EditStringListPopup(EditVibes);
        popup.Completed += result =>
        {
            if (result is not null)
                EditVibes = new ObservableCollection<string>(result);
        };

        await _popupPresenter.ShowAsync(popup, PopupHost.Active);
    }

    [RelayCommand]
    private async Task EditGenresAsync()
    {
        // The popup receives the full choice list and the current draft selection; its result
        // replaces the draft genres as a new collection.
        var popup = new EditGenresPopup(AvailableGenres, EditGenres);
        popup.Completed += result =>
        {
            if (result is not null)
                EditGenres = new ObservableCollection<GamingGenre>(result);
        };

        await _popupPresenter.ShowAsync(popup, PopupHost.Active);
    }

    [RelayCommand]
    private async Task EditMediaAsync()
    {
        var popup = new EditMediaPopup(EditMedia);
        popup.Completed += result =>
        {
            // The returned collection is assigned directly rather than copied, so the draft holds
            // the same instance that the popup produced.
            if (result is not null)
                EditMedia = result;
        };

        await _popupPresenter.ShowAsync(popup, PopupHost.Active);
    }

    [RelayCommand]
    private async Task EditRatingAsync()
    {
        // Only the rating body goes into the popup, and a non-null result replaces the whole draft
        // rating.
        var popup = new EditRatingPopup(EditRating?.RatingBody);
        popup.Completed += result =>
        {
            if (result is not null)
                EditRating = result;
        };

        await _popupPresenter.ShowAsync(popup, PopupHost.Active);
    }

    // --- File picking ------------------------------------------------

    [RelayCommand]
    private async Task PickFilePath()
    {
        try
        {
            // No FileTypes are set here, so the picker accepts any file type.
            var result = await FilePicker.PickAsync(new PickOptions { PickerTitle = Strings.DeveloperPages_NewGameBuild_PickGameZip });

            // The picker returns null when the user cancels, which leaves the draft unchanged; any
            // exception from the picker is also caught, with the same effect.
            if (result is null)
                return;

            // The full path from the picker is stored in the draft as it is, and the file itself
            // is not copied or read.
            EditFilePath = result.FullPath;
        }
        catch (Exception)
        {
        }
    }

    [RelayCommand]
    private async Task PickBackground()
    {
        try
        {
            // The picker is limited to image types; like the other pickers, a cancel or an
            // exception leaves the draft unchanged.
            var result = await FilePicker.PickAsync(new PickOptions
            {
                PickerTitle = Strings.Common_Actions_PickImage,
                FileTypes = FilePickerFileType.Images,
            });

            if (result is null)
                return;

            // The background draft takes the chosen image's full path, which raises the Background
            // proxy and recomputes IsDirty.
            EditBackground = result.FullPath;
        }
        catch (Exception)
        {
        }
    }

    [RelayCommand]
    private async Task PickBackgroundTitleCard()
    {
        try
        {
            var result = await FilePicker.PickAsync(new PickOptions
            {
                PickerTitle = Strings.Common_Actions_PickImage,
                FileTypes = FilePickerFileType.Images,
            });

            if (result is null)
                return;

            // The title-card draft takes the chosen image's full path, which raises the
            // BackgroundTitleCard proxy.
            EditBackgroundTitleCard = result.FullPath;
        }
        catch (Exception)
        {
        }
    }

    [RelayCommand]
    private async Task PickCover()
    {
        try
        {
            var result = await FilePicker.PickAsync(new PickOptions
            {
                PickerTitle = Strings.Common_Actions_PickImage,
                FileTypes = FilePickerFileType.Images,
            });

            if (result is null)
                return;

            // The cover draft takes the chosen image's full path, which raises the Cover proxy.
            EditCover = result.FullPath;
        }
        catch (Exception)
        {
        }
    }

    [RelayCommand]
    private async Task PickIcon()
    {
        try
        {
            var result = await FilePicker.PickAsync(new PickOptions
            {
                PickerTitle = Strings.Common_Actions_PickIcon,
                FileTypes = FilePickerFileType.Images,
            });

            if (result is null)
                return;

            // Once the icon draft holds a non-null path, HasIcon reports true while editing.
            EditIcon = result.FullPath;
        }
        catch (Exception)
        {
        }
    }


    /// <summary>
    /// If edit mode is active, returns the draft as a snapshot.
    /// Otherwise, return the source
    /// </summary>
    public LocalGameDetails ToLaunchSnapshot()
    {
        // Outside edit mode this returns the source instance itself, not a copy, so changes made
        // by the caller affect the wrapped object.
        if (!EditMode)
            return _localGameDetails;

        // Identity fields come from the source and everything else from the draft, with
        // collections copied so later draft edits leave the snapshot unchanged; properties not
        // listed keep their default values.
        return new LocalGameDetails
        {
            Id = _localGameDetails.Id,
            ExternalId = _localGameDetails.ExternalId,
            Platform = _localGameDetails.Platform,

            Name = EditName,
            FilePath = EditFilePath,
            Description = EditDescription,
            ReleaseDateUtc = EditReleaseDateUtc,
            Background = EditBackground,
            BackgroundTitleCard = EditBackgroundTitleCard,
            Cover = EditCover,
            Icon = EditIcon,
            Rating = EditRating,

            Media = new ObservableCollection<GameMedium>(EditMedia),
            Publishers = new ObservableCollection<PublisherDto>(EditPublishers),
            Developers = new ObservableCollection<DeveloperDto>(EditDevelopers),
            Genres = new ObservableCollection<GamingGenre>(EditGenres),
            Tags = new ObservableCollection<string>(EditTags),
            Vibes = new ObservableCollection<string>(EditVibes),
        };
    }
}
