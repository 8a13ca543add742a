/*
 * Accumulates renderer text while collapsing each run of whitespace into one space. Whitespace is
 * only remembered as a flag and is written when the next visible character arrives, so leading
 * whitespace is dropped while IsFirstCharOfBlock is set. Trailing whitespace survives only if
 * TryFlush is told an object follows: with IsFirstCharOfBlock set, appending "  Hi   there "
 * buffers "Hi there", and TryFlush(true, …) yields "Hi there ".
 */
#nullable enable

using System;
using System.Diagnostics.CodeAnalysis;
using System.Text;

using Markdig.Helpers;

namespace Zendavia.Utilities.Markdown.Utility;

public class MarkdownTextBuffer
{
    public bool HasPendingText => _buffer.Length > 0;
    public bool IsFirstCharOfBlock { get; set; }

    public void AppendText(ref StringSlice stringSlice)
    {
        if (stringSlice.Start > stringSlice.End)
            return;

        // End is inclusive, so the loop reaches End itself; an empty slice has Start past End and
        // is skipped above.
        for (int i = stringSlice.Start; i <= stringSlice.End; i++)
        {
            char ch = stringSlice[i];
            AppendChar(ch);
        }
    }

    public void AppendText(string text)
    {
        for (int i = 0; i < text.Length; i++)
        {
            char ch = text[i];

            AppendChar(ch);
        }
    }

    public void AppendSpace() => AppendChar(' ');

    public bool TryFlush(bool onStartObject, [NotNullWhen(true)] out string? pendingText)
    {
        // An empty buffer reports nothing even when whitespace is pending; the flag stays set, so
        // a space goes before the next visible character.
        if (!HasPendingText)
        {
            pendingText = null;
            return false;
        }

        if (_appendWhitespace & onStartObject)
        {
            _buffer.Append(' ');
            _appendWhitespace = false;
        }

        pendingText = _buffer.ToString();
        _buffer.Clear();

        return pendingText is not null;
    }

    private void AppendChar(char ch)
    {
        if (Char.IsWhiteSpace(ch))
        {
            _appendWhitespace = true;
            return;
        }

        if (_appendWhitespace)
        {
            if (!IsFirstCharOfBlock)
                _buffer.Append(' ');

            _appendWhitespace = false;
        }

        IsFirstCharOfBlock = false;

        _buffer.Append(ch);
    }

    private bool _appendWhitespace;

    private readonly StringBuilder _buffer = new();
}
