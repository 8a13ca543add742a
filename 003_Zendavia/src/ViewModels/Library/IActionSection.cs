/*
 * Contract for a section that reports whether it is busy and handles a toggled selectable item.
 */
using Zendavia.Models.Selectables;
using System.Threading.Tasks;

namespace Zendavia.ViewModels.Library;

public interface IActionSection
{
    bool IsBusy { get; }
    Task HandleItemToggledAsync(SelectableItemBase item);
}
