/*
 * Observable admin model of a kollection whose numeric Variant and its enum name VariantString are
 * kept in step, since changing either one makes its partial hook update the other. The toolkit's
 * generated setters skip equal values, so these mutual updates stop after one round.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Enums;
using Zendavia.Mvvm;

namespace Zendavia.Models.Admins;

public partial class AdminKollectionList : ZendaviaPresentationObject
{
    #region Data
    [ObservableProperty]
    public partial long Id { get; set; }

    [ObservableProperty]
    public partial string Name { get; set; } = string.Empty;

    [ObservableProperty]
    public partial long SortOrder { get; set; }

    [ObservableProperty]
    public partial long Variant { get; set; }

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(EnabledString))]
    public partial bool Enabled { get; set; }

    [ObservableProperty]
    public partial bool Featured { get; set; }

    [ObservableProperty]
    public partial bool ZendaviaPlus { get; set; }

    [ObservableProperty]
    public partial bool Trending { get; set; }

    [ObservableProperty]
    public partial int GameCount { get; set; }

    /// <summary>
    /// Defaults to one name per value of AdminKollectionVariants, for choosing VariantString.
    /// </summary>
    [ObservableProperty]
    public partial string[] Variants { get; set; } = Enum.GetNames<AdminKollectionVariants>();

    [ObservableProperty]
    public partial string VariantString { get; set; } = AdminKollectionVariants.Normal.ToString();
    #endregion

    #region Extra
    public string EnabledString => Enabled ? "Enabled" : "Disabled";
    #endregion

    partial void OnVariantChanged(long value)
    {
        // An undefined number, such as 99 when the enum has no such member, leaves VariantString
        // as it was.
        if (Enum.IsDefined(typeof(AdminKollectionVariants), (int)value))
        {
            VariantString = ((AdminKollectionVariants)(int)value).ToString();
        }
    }

    partial void OnVariantStringChanged(string value)
    {
        // A name that fails to parse leaves Variant unchanged.
        if (Enum.TryParse<AdminKollectionVariants>(value, out var result))
        {
            Variant = (long)result;
        }
    }
}
