/*
 * Shows a MAUI label's text in a WinUI RichTextBlock with text selection turned on, so the user
 * can select and copy it. The static Mapper sends each label property to a matching Map method.
 * MapText rebuilds the content as one Paragraph holding one Run, then calls the color, spacing,
 * decoration and line-height mappers, because those mappers only style runs and paragraphs that
 * already exist. The methods that style runs or paragraphs return early while PlatformView is
 * null.
 */
using Zendavia.Handlers.Extensions;
using Microsoft.Maui;
using Microsoft.Maui.Handlers;
using Microsoft.Maui.Platform;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Documents;
using Microsoft.UI.Xaml.Media;
using System.Linq;
using Windows.UI.Text;
using WinUIBrush = Microsoft.UI.Xaml.Media.Brush;
using WinUIColor = Windows.UI.Color;
using SolidColorBrush = Microsoft.UI.Xaml.Media.SolidColorBrush;

namespace Zendavia.Handlers.ExperimentalSelectableLabelHandler;

/// <summary>
/// Pairs an ILabel virtual view with a RichTextBlock and exposes both through the interface, since
/// every static mapper takes the interface rather than this class.
/// </summary>
public class ExperimentalSelectableLabelHandler : ViewHandler<ILabel, RichTextBlock>,
    IExperimentalSelectableLabelHandler
{
    /// <summary>
    /// Hands the static mappers to the base class so that property changes on the label reach the
    /// Map methods below.
    /// </summary>
    public ExperimentalSelectableLabelHandler()
        : base(Mapper, CommandMapper)
    {
    }

    ILabel IExperimentalSelectableLabelHandler.VirtualView => VirtualView;
    RichTextBlock IExperimentalSelectableLabelHandler.PlatformView => PlatformView;

    /// <summary>
    /// Wrap lets long text flow onto further lines within the control's width instead of running
    /// past it.
    /// </summary>
    protected override RichTextBlock CreatePlatformView() =>
        new()
        {
            IsTextSelectionEnabled = true, // <-- enables drag-select, copy commands in menu, etc.
            TextWrapping = Microsoft.UI.Xaml.TextWrapping.Wrap
        };

    public static void MapHeight(IExperimentalSelectableLabelHandler handler, ILabel view)
    {
        handler.ToPlatform().UpdateHeight(view);
    }

    public static void MapBackground(IExperimentalSelectableLabelHandler handler, ILabel label)
    {
        // Re-runs the "ContainerView" mapping before the background is applied to the view that
        // ToPlatform returns.
        handler.UpdateValue("ContainerView");
        handler.ToPlatform().UpdateBackground(label);
    }

    public static void MapOpacity(IExperimentalSelectableLabelHandler handler, ILabel label)
    {
        handler.PlatformView.UpdateOpacity(label);
        handler.ToPlatform().UpdateOpacity(label);
    }

    public static void MapText(IExperimentalSelectableLabelHandler handler, ILabel label)
    {
        var pv = handler.PlatformView;
        if (pv is null)
            return;

        // Clearing first stops repeated text updates from stacking up paragraphs, and null text
        // becomes an empty Run, so the control always holds exactly one paragraph with one run.
        pv.Blocks.Clear();
        pv.Blocks.Add(new Paragraph
        {
            Inlines = { new Run { Text = label.Text ?? string.Empty } }
        });
        // These calls must come after the new Run is added, because each one styles only the runs
        // and paragraphs present when it runs.
        MapTextColor(handler, label);
        MapCharacterSpacing(handler, label);
        MapTextDecorations(handler, label);
        MapLineHeight(handler, label);
    }

    public static void MapTextColor(IExperimentalSelectableLabelHandler handler, ILabel label)
    {
        var pv = handler.PlatformView;
        if (pv is null)
            return;

        // A null TextColor falls back to opaque white, with alpha, red, green and blue all 255.
        var color = label.TextColor?.ToWindowsColor() ?? WinUIColor.FromArgb(255, 255, 255, 255);

        // Each run gets its own new brush built from the same color.
        foreach (var para in pv.Blocks.OfType<Paragraph>())
            foreach (var run in para.Inlines.OfType<Run>())
                run.Foreground = new SolidColorBrush(color);
    }

    public static void MapCharacterSpacing(IExperimentalSelectableLabelHandler handler, ILabel label)
    {
        var pv = handler.PlatformView;
        if (pv is null)
            return;

        var spacing = label.CharacterSpacing;
        foreach (var para in pv.Blocks.OfType<Paragraph>())
            foreach (var run in para.Inlines.OfType<Run>())
                run.CharacterSpacing = spacing.ToEm();
    }

    public static void MapFont(IExperimentalSelectableLabelHandler handler, ILabel label)
    {
    }

    public static void MapHorizontalTextAlignment(IExperimentalSelectableLabelHandler handler, ILabel label)
    {
        var pv = handler.PlatformView;
        if (pv is null)
            return;

        // End maps to Right, and Start or any other value falls to Left.
        pv.TextAlignment = label.HorizontalTextAlignment switch
        {
            Microsoft.Maui.TextAlignment.Center => Microsoft.UI.Xaml.TextAlignment.Center,
            Microsoft.Maui.TextAlignment.End => Microsoft.UI.Xaml.TextAlignment.Right,
            _ => Microsoft.UI.Xaml.TextAlignment.Left
        };
    }

    public static void MapVerticalTextAlignment(IExperimentalSelectableLabelHandler handler, ILabel label)
    {
    }

    public static void MapTextDecorations(IExperimentalSelectableLabelHandler handler, ILabel label)
    {
        var pv = handler.PlatformView;
        if (pv is null)
            return;

        // Every run is set to no decoration, whatever the label's TextDecorations value is.
        foreach (var para in pv.Blocks.OfType<Paragraph>())
            foreach (var run in para.Inlines.OfType<Run>())
                run.TextDecorations = Windows.UI.Text.TextDecorations.None;
    }

    public static void MapPadding(IExperimentalSelectableLabelHandler handler, ILabel label)
    {
        var pv = handler.PlatformView;
        if (pv is null)
            return;

        // The four edges are copied one to one into a WinUI Thickness.
        pv.Padding = new Microsoft.UI.Xaml.Thickness(
            label.Padding.Left, label.Padding.Top, label.Padding.Right, label.Padding.Bottom);
    }

    public static void MapLineHeight(IExperimentalSelectableLabelHandler handler, ILabel label)
    {
        var pv = handler.PlatformView;
        if (pv is null)
            return;

        foreach (var para in pv.Blocks.OfType<Paragraph>())
        {
            // A negative LineHeight clears both local values, so the paragraph returns to its
            // default line spacing.
            if (label.LineHeight < 0)
            {
                para.ClearValue(Block.LineHeightProperty);
                para.ClearValue(Block.LineStackingStrategyProperty);
                continue;
            }
            // LineHeight is used as a multiple of the control's font size: 1.5 with a FontSize of
            // 14 gives 21, applied as a fixed block height.
            para.LineHeight = label.LineHeight * pv.FontSize;
            para.LineStackingStrategy = LineStackingStrategy.BlockLineHeight;
        }
    }

    /// <summary>
    /// The map starts from ViewHandler.ViewMapper, so common view properties are still mapped, and
    /// each key here adds an entry or replaces the inherited one.
    /// </summary>
    public static IPropertyMapper<ILabel, IExperimentalSelectableLabelHandler> Mapper =
        new PropertyMapper<ILabel, IExperimentalSelectableLabelHandler>(
            ViewHandler.ViewMapper)
        {
            ["Background"] = MapBackground,
            ["Height"] = MapHeight,
            ["Opacity"] = MapOpacity,
            ["CharacterSpacing"] = MapCharacterSpacing,
            ["Font"] = MapFont,
            ["HorizontalTextAlignment"] = MapHorizontalTextAlignment,
            ["VerticalTextAlignment"] = MapVerticalTextAlignment,
            ["LineHeight"] = MapLineHeight,
            ["Padding"] = MapPadding,
            ["Text"] = MapText,
            ["TextColor"] = MapTextColor,
            ["TextDecorations"] = MapTextDecorations,
        };

    /// <summary>
    /// No commands are added beyond the base view command mapper.
    /// </summary>
    public static CommandMapper<ILabel, IExperimentalSelectableLabelHandler> CommandMapper =
        new(ViewCommandMapper);
}
