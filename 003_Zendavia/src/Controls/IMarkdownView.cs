/*
 * View contract exposing markdown text, selectability, font family and size as settable
 * properties.
 */
using Microsoft.Maui;

namespace Zendavia.Controls;

public interface IMarkdownView : IView
{
    bool IsSelectable { get; set; }

    string MarkdownText { get; set; }

    string FontFamily { get; set; }

    double FontSize { get; set; }
}
