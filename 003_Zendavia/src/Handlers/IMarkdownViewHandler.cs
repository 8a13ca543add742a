/*
 * View handler typed to a markdown view, whose platform view is a WinUI RichTextBlock.
 */
using Microsoft.Maui;
using Microsoft.Maui.Handlers;
using Zendavia.Controls;

namespace Zendavia.Handlers;

public interface IMarkdownViewHandler : IViewHandler
{
    IMarkdownView VirtualView { get; }
    new Microsoft.UI.Xaml.Controls.RichTextBlock PlatformView { get; }
}
