/*
 * Renders an IMarkdownView on Windows as a WinUI RichTextBlock. The mapper routes changes to
 * selectability, markdown text and font family to static map methods, and each returns early while
 * the platform view is null. Markdown is written into the same RichTextBlock by a RichTextWriter.
 * Fonts come from the MAUI font manager in the handler's service provider.
 */
using Zendavia.Controls;
using Zendavia.Utilities.Markdown;
using Zendavia.Utilities.Markdown.Utility;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Handlers;
using WinUITextWrapping = Microsoft.UI.Xaml.TextWrapping;
using WinUIThickness = Microsoft.UI.Xaml.Thickness;

namespace Zendavia.Handlers;

public class MarkdownViewHandler : ViewHandler<IMarkdownView, global::Microsoft.UI.Xaml.Controls.RichTextBlock>, IMarkdownViewHandler
{
    /// <summary>
    /// Built on ViewMapper, so the standard view properties keep their mappings alongside the three
    /// added here.
    /// </summary>
    public static readonly IPropertyMapper<IMarkdownView, IMarkdownViewHandler> MarkdownViewMapper = new PropertyMapper<IMarkdownView, IMarkdownViewHandler>(ViewMapper)
    {
        [nameof(IMarkdownView.IsSelectable)] = MapIsSelectable,
        [nameof(IMarkdownView.MarkdownText)] = MapMarkdownText,
        [nameof(IMarkdownView.FontFamily)] = MapFont
    };

    public static readonly CommandMapper<IMarkdownView, IMarkdownViewHandler> MarkdownViewCommandMapper = new(ViewCommandMapper);

    public MarkdownViewHandler() : base(MarkdownViewMapper, MarkdownViewCommandMapper)
    { }

    IMarkdownView IMarkdownViewHandler.VirtualView => VirtualView;
    global::Microsoft.UI.Xaml.Controls.RichTextBlock IMarkdownViewHandler.PlatformView => PlatformView;

    protected override global::Microsoft.UI.Xaml.Controls.RichTextBlock CreatePlatformView()
    {
        return new global::Microsoft.UI.Xaml.Controls.RichTextBlock
        {
            // Text wraps to the available width; padding is 5 on the left, right and bottom and 0
            // on top.
            TextWrapping = WinUITextWrapping.Wrap,
            Padding = new WinUIThickness(5, 0, 5, 5)
        };
    }

    public static void MapIsSelectable(IMarkdownViewHandler handler, IMarkdownView view)
    {
        var platformRichTextBlock = handler.PlatformView;
        if (platformRichTextBlock is null)
            return;
        platformRichTextBlock.IsTextSelectionEnabled = view.IsSelectable;
    }

    public static void MapMarkdownText(IMarkdownViewHandler handler, IMarkdownView view)
    {
        var platformRichTextBlock = handler.PlatformView;
        if (platformRichTextBlock is null)
            return;
        // Blocks are cleared before the empty check, so null or empty markdown leaves the control
        // blank instead of keeping the previous text.
        platformRichTextBlock.Blocks.Clear();
        if (string.IsNullOrEmpty(view.MarkdownText))
            return;
        var richTextWriter = new RichTextWriter(platformRichTextBlock, false);
        MarkdownConverter.ToRichTextBlock(view.MarkdownText, richTextWriter);
    }

    public static void MapFont(IMarkdownViewHandler handler, IMarkdownView view)
    {
        var platformRichTextBlock = handler.PlatformView;
        if (platformRichTextBlock is null)
            return;

        // Get MauiContext to access the font manager
        if (handler is not MarkdownViewHandler markdownHandler)
            return;

        // With no MauiContext, as before the handler is connected, there is no font manager to
        // ask, and the current font stays as it is.
        var services = markdownHandler.MauiContext?.Services;
        if (services is null)
            return;

        // GetRequiredService throws if no IFontManager is registered. A blank FontFamily becomes
        // null, which selects the default family, and a FontSize of 0 or less becomes 14; for
        // example, FontSize -1 renders at 14.
        var fontManager = services.GetRequiredService<IFontManager>();

        // Resolve the MAUI font from the view's FontFamily and FontSize
        var mauiFont = Microsoft.Maui.Font.OfSize(
            string.IsNullOrWhiteSpace(view.FontFamily) ? null : view.FontFamily,
            view.FontSize > 0 ? view.FontSize : 14,
            Microsoft.Maui.FontWeight.Regular,
            Microsoft.Maui.FontSlant.Default,
            true);

        // Convert MAUI font to WinUI format and apply to RichTextBlock
        platformRichTextBlock.FontFamily = fontManager.GetFontFamily(mauiFont);
        platformRichTextBlock.FontSize = fontManager.GetFontSize(mauiFont, 0);
    }
}
