/*
 * Shows one of two file paths, optionally recolored, and sets Source itself from them.
 * EffectiveSource picks ToggledSource or DefaultSource by ToggleEnabled, and EffectiveTintColor
 * picks TintColor or DefaultColor by TintEnabled. Changes to their underlying properties are
 * raised again under these computed names, which runs UpdateImageAsync. The IStaticImageStore is
 * resolved when a handler attaches, and before that updates leave Source untouched.
 */
using Microsoft.Extensions.DependencyInjection;
using Zendavia.Stores;

namespace Zendavia.Controls;

public class TogglableImage : Image
{
    private IStaticImageStore? _staticImageStore;

    public TogglableImage()
    {
        // Reacts only to the computed names; the static callbacks below turn each underlying
        // property change into one of them.
        PropertyChanged += async (s, e) =>
        {
            if (e.PropertyName == nameof(EffectiveTintColor) || e.PropertyName == nameof(EffectiveSource))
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
            // Fire-and-forget so paths and colors set before the handler attached are shown.
            _ = UpdateImageAsync();
        }
    }

    private async Task UpdateImageAsync()
    {
        if (_staticImageStore == null )
            return;

        // A null path clears the image. Because ToggleEnabled defaults to true, setting only
        // DefaultSource leaves EffectiveSource null and the image blank.
        if (EffectiveSource is null)
        {
            Source = null;
            return;
        }


        if (UseCaching)
        {
            // The store returns the path of a copy of the chosen file in the chosen color.
            var path = await _staticImageStore.GetTintedImagePathAsync(EffectiveSource, EffectiveTintColor);

            // If no file exists at the returned path, Source is left as it was, so the previous
            // image stays.
            if (File.Exists(path))
            {
                Source = ImageSource.FromFile(path);
            }
        }
        else
        {
            // Without caching the path is shown as is and the tint color has no effect.
            Source = ImageSource.FromFile(EffectiveSource);
        }
    }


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
    /// Image path shown while ToggleEnabled is false; null by default.
    /// </summary>
    public static readonly BindableProperty DefaultSourceProperty = BindableProperty.Create(
        nameof(DefaultSource),
        typeof(string),
        typeof(TogglableImage),
        null,
        BindingMode.OneWay, propertyChanged: OnToggledStateChanged);

    /// <summary>
    /// Image path shown while ToggleEnabled is true; null by default.
    /// </summary>
    public static readonly BindableProperty ToggledSourceProperty = BindableProperty.Create(
        nameof(ToggledSource),
        typeof(string),
        typeof(TogglableImage),
        null,
        BindingMode.OneWay, propertyChanged: OnToggledStateChanged);

    public static readonly BindableProperty DefaultColorProperty = BindableProperty.Create(
        nameof(DefaultColor),
        typeof(Color),
        typeof(TogglableImage),
        Colors.White,
        BindingMode.OneWay, propertyChanged: OnTintStateChanged);

    public static readonly BindableProperty TintColorProperty = BindableProperty.Create(
        nameof(TintColor),
        typeof(Color),
        typeof(TogglableImage),
        Colors.White,
        BindingMode.OneWay, propertyChanged: OnTintStateChanged);

    public static readonly BindableProperty TintEnabledProperty = BindableProperty.Create(
        nameof(TintEnabled),
        typeof(bool),
        typeof(TogglableImage),
        false,
        BindingMode.OneWay, propertyChanged: OnTintStateChanged);

    /// <summary>
    /// Defaults to true, so ToggledSource is the one shown unless this is turned off.
    /// </summary>
    public static readonly BindableProperty ToggleEnabledProperty = BindableProperty.Create(
        nameof(ToggleEnabled),
        typeof(bool),
        typeof(TogglableImage),
        true,
        BindingMode.OneWay, propertyChanged: OnToggledStateChanged);

    public string? DefaultSource
    {
        get => (string?)GetValue(DefaultSourceProperty);
        set => SetValue(DefaultSourceProperty, value);
    }

    public string? ToggledSource
    {
        get => (string?)GetValue(ToggledSourceProperty);
        set => SetValue(ToggledSourceProperty, value);
    }
    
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

    public Color EffectiveTintColor
    {
        // TintEnabled true gives TintColor, false gives DefaultColor; with the defaults both are
        // White.
        get => TintEnabled ? TintColor : DefaultColor;
    }
    
    public bool TintEnabled
    {
        get => (bool)GetValue(TintEnabledProperty);
        set => SetValue(TintEnabledProperty, value);
    }


    public bool ToggleEnabled
    {
        get => (bool)GetValue(ToggleEnabledProperty);
        set => SetValue(ToggleEnabledProperty, value);
    }

    public string? EffectiveSource
    {
        // Computed from ToggleEnabled: true gives ToggledSource, false gives DefaultSource.
        get => ToggleEnabled ? ToggledSource : DefaultSource;
    }
    
    
    /// <summary>
    /// Shared by the color and TintEnabled properties; the values are ignored and only
    /// EffectiveTintColor is raised.
    /// </summary>
    public static void OnTintStateChanged(BindableObject bindable, object a, object __)
    {
        if (bindable is not TogglableImage togglablePathImage)
            return;

        togglablePathImage.OnPropertyChanged(nameof(EffectiveTintColor));
    }
    
    /// <summary>
    /// Shared by both source properties and ToggleEnabled; raising EffectiveSource runs a single
    /// update path.
    /// </summary>
    public static void OnToggledStateChanged(BindableObject bindable, object a, object __)
    {
        if (bindable is not TogglableImage togglablePathImage)
            return;

        togglablePathImage.OnPropertyChanged(nameof(EffectiveSource));
    }
}
