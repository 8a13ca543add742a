// Stands in for Microsoft.UI.Xaml.Documents (WinUI 3): the text elements a RichTextBlock holds
// (paragraphs, runs, spans, links, line breaks). They keep their text and formatting.
using Microsoft.UI.Xaml.Media;

namespace Microsoft.UI.Xaml.Documents
{
	/// <summary>
	/// Text elements keep formatting as plain properties. Bold, Italic and Underline set their
	/// weight, style or decoration when they are built.
	/// </summary>
	public abstract class TextElement : DependencyObject
	{
		public double FontSize { get; set; } = 14;
		public global::Windows.UI.Text.FontWeight FontWeight { get; set; } = new(400);
		public global::Windows.UI.Text.FontStyle FontStyle { get; set; }
		public Brush Foreground { get; set; }
		public global::Windows.UI.Text.TextDecorations TextDecorations { get; set; }
		public int CharacterSpacing { get; set; }
	}

	public abstract class Block : TextElement
	{
		public static DependencyProperty LineHeightProperty { get; } =
			DependencyProperty.Register(nameof(LineHeight), typeof(double), typeof(Block), null);
		public static DependencyProperty LineStackingStrategyProperty { get; } =
			DependencyProperty.Register(nameof(LineStackingStrategy), typeof(LineStackingStrategy), typeof(Block), null);

		public Thickness Margin { get; set; }
		public double LineHeight { get => (double)GetValue(LineHeightProperty); set => SetValue(LineHeightProperty, value); }
		public LineStackingStrategy LineStackingStrategy { get => (LineStackingStrategy)GetValue(LineStackingStrategyProperty); set => SetValue(LineStackingStrategyProperty, value); }
	}

	public abstract class Inline : TextElement { }

	public sealed class BlockCollection : System.Collections.ObjectModel.Collection<Block> { }

	public sealed class InlineCollection : System.Collections.ObjectModel.Collection<Inline> { }

	public sealed class Paragraph : Block
	{
		public InlineCollection Inlines { get; } = new();
		public double TextIndent { get; set; }
	}

	public sealed class Run : Inline
	{
		public string Text { get; set; } = string.Empty;
	}

	public sealed class LineBreak : Inline { }

	public class Span : Inline
	{
		public InlineCollection Inlines { get; } = new();
	}

	public sealed class Bold : Span { public Bold() { FontWeight = new(700); } }
	public sealed class Italic : Span { public Italic() { FontStyle = global::Windows.UI.Text.FontStyle.Italic; } }
	public sealed class Underline : Span { public Underline() { TextDecorations = global::Windows.UI.Text.TextDecorations.Underline; } }

	public sealed class Hyperlink : Span
	{
		public Uri NavigateUri { get; set; }
	}
}
