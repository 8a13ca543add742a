/*
 * Extends the stock MAUI label handler with an IsSelectable mapping that switches text selection
 * on the WinUI text block. It keeps every LabelHandler mapping.
 */
using Zendavia.Controls;
using Microsoft.Maui.Handlers;

namespace Zendavia.Handlers;


public class SelectableLabelHandler : LabelHandler, ISelectableLabelHandler
{
    public static readonly IPropertyMapper<ISelectableLabel, ISelectableLabelHandler> PropertyMapper = new PropertyMapper<ISelectableLabel, ISelectableLabelHandler>(Mapper)
    {
        [nameof(ISelectableLabel.IsSelectable)] = MapIsSelectable
    };

    public static readonly CommandMapper<ISelectableLabel, ISelectableLabelHandler> CommandMapper = new(LabelHandler.CommandMapper);

    public SelectableLabelHandler() : base(PropertyMapper, CommandMapper)
    { }

    /// <summary>
    /// Hides the base VirtualView with the narrower type. A view that is not an ISelectableLabel
    /// makes the cast throw, and a null view throws InvalidOperationException.
    /// </summary>
    public new ISelectableLabel VirtualView => (ISelectableLabel)base.VirtualView ?? throw new InvalidOperationException("VirtualView cannot be null here");
    ISelectableLabel ISelectableLabelHandler.VirtualView => VirtualView;

    public static void MapIsSelectable(ISelectableLabelHandler handler, ISelectableLabel label)
    {
        var platformTextBlock = handler.PlatformView;
        if (platformTextBlock is null)
            return;
        platformTextBlock.IsTextSelectionEnabled = label.IsSelectable;
    }
}
