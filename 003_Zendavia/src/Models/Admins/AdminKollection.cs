/*
 * Holds an admin-editable kollection as observable properties for data binding. Variant and
 * VariantString mirror each other: setting either updates the other, and the loop ends because the
 * generated setters skip equal values. Variants lists every enum name as choices.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Enums;
using Zendavia.Mvvm;

namespace Zendavia.Models.Admins;

public partial class AdminKollection : ZendaviaPresentationObject
{
    [ObservableProperty]
    private long id;

    [ObservableProperty]
    private string name = string.Empty;

    [ObservableProperty]
    private long sortOrder;

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(EnabledString))]
    private bool enabled;

    [ObservableProperty]
    private long variant;
    /// <summary>
    /// Values outside the enum leave VariantString unchanged, so it can show a stale name.
    /// </summary>
    partial void OnVariantChanged(long value)
    {
        if (Enum.IsDefined(typeof(AdminKollectionVariants), (int)value))
        {
            VariantString = ((AdminKollectionVariants)(int)value).ToString();
        }
    }

    [ObservableProperty]
    private int gameCount;

    [ObservableProperty]
    private string[] variants = Enum.GetNames(typeof(AdminKollectionVariants));

    [ObservableProperty]
    private string variantString = AdminKollectionVariants.Normal.ToString();
    /// <summary>
    /// Unparsable text leaves Variant as it was.
    /// </summary>
    partial void OnVariantStringChanged(string value)
    {
        if (Enum.TryParse(value, out AdminKollectionVariants result))
        {
            Variant = (int)result;
        }
    }

    public string EnabledString => Enabled ? "Enabled" : "Disabled";
}
