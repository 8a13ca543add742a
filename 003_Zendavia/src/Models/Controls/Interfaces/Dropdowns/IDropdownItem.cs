/*
 * Dropdown entry with settable display text and a selected flag.
 */
namespace Zendavia.Models.Controls.Interfaces.Dropdowns;

public interface IDropdownItem
{
    string Text { get; set; }

    bool Selected { get; set; }
}
