/*
 * Label handler whose new members hide IViewHandler's views with a MAUI ILabel and a WinUI
 * RichTextBlock.
 */
using Microsoft.Maui;
using Microsoft.Maui.Handlers;

namespace Zendavia.Handlers.ExperimentalSelectableLabelHandler;

public interface IExperimentalSelectableLabelHandler : IViewHandler
{
    new Microsoft.Maui.ILabel VirtualView { get; }

    new Microsoft.UI.Xaml.Controls.RichTextBlock PlatformView { get; }
}
