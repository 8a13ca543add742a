namespace Zendavia.Controls;

/// <summary>
/// Image whose Source is an asset name or an address; Path carries the object the image was
/// picked for, so a row can hand it on with the image.
/// </summary>
public class AssetImage : Image
{
    public static readonly BindableProperty PathProperty =
        BindableProperty.Create(nameof(Path), typeof(object), typeof(AssetImage), null, BindingMode.OneWay);

    public object? Path
    {
        get => GetValue(PathProperty);
        set => SetValue(PathProperty, value);
    }
}
