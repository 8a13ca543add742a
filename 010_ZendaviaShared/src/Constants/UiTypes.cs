/*
 * UI kind names, each valued as its own identifier through nameof, except File, whose value is the
 * lowercase literal "file". An ordinal comparison with the text "File" therefore does not match
 * it.
 */
namespace Zendavia.Shared.Constants;

public static class UiTypes
{
    public const string None = nameof(None);
    public const string Entry = nameof(Entry);
    public const string Editor = nameof(Editor);
    public const string Picker = nameof(Picker);
    public const string Pricing = nameof(Pricing);
    public const string Sales = nameof(Sales);
    public const string Image = nameof(Image);
    public const string GameUtility = nameof(GameUtility);
    public const string DatePicker = nameof(DatePicker);
    public const string CheckBox = nameof(CheckBox);
    public const string File = "file";
    public const string EnumPicker = nameof(EnumPicker);
    public const string Switch = nameof(Switch);
}
