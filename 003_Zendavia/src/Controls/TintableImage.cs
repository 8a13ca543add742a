/*
 * Shows a file image recolored through the injected IStaticImageStore, swapping Source for the
 * tinted file the store returns. A change to Source or to EffectiveTintColor runs
 * UpdateImageAsync; changes to DefaultColor, TintColor and TintEnabled reach it by being raised
 * again as EffectiveTintColor. Until a handler attaches, the store is unresolved and updates
 * return at once. The untinted path (_defaultSource) and the last tinted path (_tintedSource) are
 * kept so each new tint starts from the original file.
 */
using Microsoft.Extensions.DependencyInjection;
using Zendavia.Stores;

namespace Zendavia.Controls;

public class TintableImage : Image
{
    private IStaticImageStore? _staticImageStore;
    
    public TintableImage()
    {
        // The async lambda runs UpdateImageAsync for each matching notification, so updates for
        // quick successive changes can overlap.
        PropertyChanged += async (s, e) =>
        {
            if (e.PropertyName == nameof(EffectiveTintColor) || e.PropertyName == nameof(Source))
            {
                await UpdateImageAsync();
            }
        };
    }
    
    protected override void OnHandlerChanged()
    {
        base.OnHandlerChanged();

        // Lazy init once handler is ready
        _staticImageStore ??= Handler?.MauiContext?.Services.GetRequiredService<IStaticImageStore>();

        if (Handler != null)
        {
            // Not awaited, so attaching the handler is not held up; this applies the tint to any
            // Source set before the handler existed.
            _ = UpdateImageAsync();
        }
    }

    /// <summary>
    /// The untinted file path that tinting always starts from.
    /// </summary>
    private string? _defaultSource;
    /// <summary>
    /// The path of the last tinted file this control assigned, used to tell its own Source change
    /// apart from a new source set from outside.
    /// </summary>
    private string? _tintedSource;
    private async Task UpdateImageAsync()
    {
        if (_staticImageStore == null )
            return;

        if (Source == null)
            return;

        // With UseCaching false the image keeps its original, untinted source.
        if (UseCaching == false)
            return;
        
        //Create Tintable Image
        
        if (Source is FileImageSource fileImageSource)
        {
            // Remember the untinted source whenever a new one is set
            if (fileImageSource.File != _tintedSource)
                _defaultSource = fileImageSource.File;
            
            //! Create Tinted Source
            if (_staticImageStore.IsAlreadyCachedTintedImagePath(fileImageSource.File, EffectiveTintColor))
                return;
            
            // Tinting _defaultSource rather than the current file avoids tinting an already tinted
            // image: for Source "a.png", then tinted path T, a later color change sees File equal
            // to T and still tints from "a.png".
            var tintedSource = await _staticImageStore.GetTintedImagePathAsync(_defaultSource, EffectiveTintColor);
            
            // Stored before the Source assignment below, so the Source change that assignment
            // raises finds File equal to _tintedSource and keeps _defaultSource.
            _tintedSource = tintedSource;
            // The continuation after the await is not guaranteed to be on the UI thread, so Source
            // is set through the main thread.
            MainThread.BeginInvokeOnMainThread(() =>
            {
                Source = ImageSource.FromFile(tintedSource);
            });
            
        }
    }

    /// <summary>
    /// Defaults to true; false turns tinting off for this control.
    /// </summary>
    public static readonly BindableProperty UseCachingProperty = BindableProperty.Create(
        nameof(UseCaching),
        typeof(bool),
        typeof(TogglableImage),
        true,
        BindingMode.OneWay);
    
    public bool UseCaching
    {
        get => (bool)GetValue(UseCachingProperty);
        set => SetValue(UseCachingProperty, value);
    }

    /// <summary>
    /// The color used while TintEnabled is false; a change is raised again as EffectiveTintColor.
    /// </summary>
    public static readonly BindableProperty DefaultColorProperty = BindableProperty.Create(
        nameof(DefaultColor),
        typeof(Color),
        typeof(TintableImage),
        Colors.White,
        BindingMode.OneWay, propertyChanged: OnTintStateChanged);

    public static readonly BindableProperty TintColorProperty = BindableProperty.Create(
        nameof(TintColor),
        typeof(Color),
        typeof(TintableImage),
        Colors.White,
        BindingMode.OneWay, propertyChanged: OnTintStateChanged);
    
    public static readonly BindableProperty EffectiveTintColorProperty = BindableProperty.Create(
        nameof(EffectiveTintColor),
        typeof(Color),
        typeof(TintableImage),
        Colors.White,
        BindingMode.OneWay);

    public static readonly BindableProperty TintEnabledProperty = BindableProperty.Create(
        nameof(TintEnabled),
        typeof(bool),
        typeof(TintableImage),
        false,
        BindingMode.OneWay, propertyChanged: OnTintStateChanged);
    
    public Color DefaultColor
    {
        get => (Color)GetValue(DefaultColorProperty);
        set => SetValue(DefaultColorProperty, value);
    }

    public Color TintColor
    {
        get => (Color)GetValue(TintColorProperty);
        set => SetValue(TintColorProperty, value);
    }

    /// <summary>
    /// Computed rather than stored: TintEnabled true gives TintColor, false gives DefaultColor, so
    /// with the defaults it is White.
    /// </summary>
    public Color EffectiveTintColor
    {
        get => TintEnabled ? TintColor : DefaultColor;
    }
    
    public bool TintEnabled
    {
        get => (bool)GetValue(TintEnabledProperty);
        set => SetValue(TintEnabledProperty, value);
    }
    
    /// <summary>
    /// Shared by the three tint-related properties; the old and new values are ignored and only an
    /// EffectiveTintColor notification is raised, which the constructor's handler reacts to.
    /// </summary>
    public static void OnTintStateChanged(BindableObject bindable, object a, object __)
    {
        if (bindable is not TintableImage togglablePathImage)
            return;

        togglablePathImage.OnPropertyChanged(nameof(EffectiveTintColor));
    }
}
