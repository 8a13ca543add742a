/*
 * Extends the label contract with a settable text-selection flag.
 */
using Microsoft.Maui;

namespace Zendavia.Controls;

public interface ISelectableLabel : ILabel
{
    bool IsSelectable { get; set; }
}
