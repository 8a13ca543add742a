/*
 * Label handler whose VirtualView is narrowed to the selectable label type.
 */
using Zendavia.Controls;
using Microsoft.Maui.Handlers;

namespace Zendavia.Handlers;

public interface ISelectableLabelHandler : ILabelHandler
{
    ISelectableLabel VirtualView { get; }
}
