// Stands in for what the platform draws of a MAUI window and where a pointer click lands (WinUI's
// rendering and hit testing): each visible element that shows something or reacts to a click
// becomes one line of text, with what a click, typing or Enter on it does.
using System.Collections;
using System.Reflection;
using System.Windows.Input;
using Microsoft.Maui.Handlers;

namespace Zendavia.Host;

/// <summary>One line on screen: its text, the name commands find it by, and what using it does.</summary>
public sealed class Shown(string kind, string name, string text, Element? element)
{
	public string Kind => kind;
	public string Name => name;
	public Element? Element => element;
	public string Text => text;
	public string Line => kind == "" ? text : $"[{kind}] {text}";
	/// <summary>The view a click on this line runs, when the line is a label inside it.</summary>
	public View? Clicked { get; init; }
	/// <summary>Whether commands that name <paramref name="text"/> mean this line: its name, or its element's or clicked view's AutomationId.</summary>
	public bool Named(string text) =>
		name.Equals(text, StringComparison.OrdinalIgnoreCase) || new[] { element, Clicked }.Any(e => e?.AutomationId?.Equals(text, StringComparison.OrdinalIgnoreCase) == true);

	public Action? Tap { get; init; }
	public Action<string>? Type { get; init; }
	public Action? Enter { get; init; }
}

/// <summary>
/// The platform side a drawn view gets (what MAUI's handlers make on Windows): nothing is drawn, but
/// the view has a handler with the window's context, as app code that starts in OnHandlerChanged
/// expects; a scroll it asks for is done at once.
/// </summary>
sealed class HostViewHandler() : ViewHandler<IView, object>(new PropertyMapper<IView, HostViewHandler>(), Requests)
{
	static readonly CommandMapper<IView, HostViewHandler> Requests = new()
	{
		[nameof(IScrollView.RequestScrollTo)] = (_, view, request) =>
		{
			if (view is IScrollView scroll && request is ScrollToRequest to)
			{
				(scroll.HorizontalOffset, scroll.VerticalOffset) = (to.HorizontalOffset, to.VerticalOffset);
				scroll.ScrollFinished();
			}
		},
	};

	protected override object CreatePlatformView() => new();

	/// <summary>Gives each view and page under <paramref name="element"/> that has none a handler, as the platform does with what it draws (list items aside: the host draws those afresh each time).</summary>
	public static void Attach(Element element, IMauiContext context)
	{
		if (element is VisualElement { Handler: null } and not Shell and (View or Page))
		{
			var handler = new HostViewHandler();
			handler.SetMauiContext(context);
			((VisualElement)element).Handler = handler;
		}
		if (element is ItemsView or ListView)
			return;
		foreach (var child in ((IVisualTreeElement)element).GetVisualChildren().OfType<Element>())
			Attach(child, context);
	}
}

public static class HostScreen
{
	/// <summary>Where a picker's drop-down is shown: the dialogs of the host that runs the app.</summary>
	public static HostDialogs? Dialogs { get; set; }

	/// <summary>Each visible element of <paramref name="element"/> that shows something or reacts to a click, in order.</summary>
	public static IEnumerable<Shown> Lines(Element element, ItemsView? items = null, object? item = null, Element? itemRoot = null)
	{
		if (element is VisualElement { IsVisible: false })
			yield break;
		var own = Own(element, items, item, itemRoot);
		if (own is not null)
			yield return own;
		switch (element)
		{
			case Button or ImageButton or InputView or CheckBox or Switch or RadioButton or Picker or DatePicker or TimePicker or WebView:
				yield break;
			case ItemsView list:
				foreach (var line in Items(list))
					yield return line;
				yield break;
			case ListView list:
				foreach (var line in Rows(list))
					yield return line;
				yield break;
		}
		var children = ((IVisualTreeElement)element).GetVisualChildren().OfType<Element>()
			.SelectMany(child => Lines(child, items, item, itemRoot)).ToList();
		// A view that reacts to a click and shows no text of its own is shown by its name.
		if (element is View view and not Label && TapOf(view) is { } tap && !children.Any(c => c.Kind is "tap" or "item" && c.Element is Label))
			yield return new Shown("tap", NameOf(view, item), NameOf(view, item), view) { Tap = items is null ? tap : () => TapItem(items, item!, itemRoot!, view) };
		foreach (var line in children)
			yield return line;
	}

	/// <summary>The element's own line: a button, an entry, a check box, a picker, a web view or a label with text.</summary>
	static Shown? Own(Element element, ItemsView? items, object? item, Element? itemRoot)
	{
		switch (element)
		{
			case Button button:
				return new Shown("button", button.Text ?? NameOf(button), button.Text ?? NameOf(button), button) { Tap = Guard(button, ((IButtonController)button).SendClicked) };
			case ImageButton image:
				return new Shown("tap", NameOf(image), NameOf(image), image) { Tap = Guard(image, ((IButtonController)image).SendClicked) };
			case Entry entry:
				return Input(entry, entry.IsPassword ? new string('*', entry.Text?.Length ?? 0) : entry.Text, ((IEntryController)entry).SendCompleted);
			case Editor editor:
				return Input(editor, editor.Text, editor.SendCompleted);
			case SearchBar search:
				return Input(search, search.Text, ((ISearchBarController)search).OnSearchButtonPressed);
			case CheckBox check:
				return new Shown("check", check.AutomationId ?? "check", $"{check.AutomationId ?? "check"}: {(check.IsChecked ? "on" : "off")}", check) { Tap = Guard(check, () => check.IsChecked = !check.IsChecked) };
			case Switch toggle:
				return new Shown("check", toggle.AutomationId ?? "switch", $"{toggle.AutomationId ?? "switch"}: {(toggle.IsToggled ? "on" : "off")}", toggle) { Tap = Guard(toggle, () => toggle.IsToggled = !toggle.IsToggled) };
			case RadioButton radio:
				var choice = radio.Content?.ToString() ?? NameOf(radio);
				return new Shown("check", choice, $"{choice}: {(radio.IsChecked ? "on" : "off")}", radio) { Tap = Guard(radio, () => radio.IsChecked = true) };
			case Picker picker:
				var title = picker.Title ?? picker.AutomationId ?? "picker";
				return new Shown("picker", title, $"{title}: {picker.GetItemsAsArray().ElementAtOrDefault(picker.SelectedIndex) ?? picker.SelectedItem}", picker) { Tap = Guard(picker, () => Choose(picker, title)) };
			case DatePicker date:
				var dateName = date.AutomationId ?? "date";
				return new Shown("date", dateName, $"{dateName}: {date.Date:yyyy-MM-dd}", date) { Type = text => date.Date = DateTime.Parse(text) };
			case TimePicker time:
				var timeName = time.AutomationId ?? "time";
				return new Shown("time", timeName, $"{timeName}: {time.Time:hh\\:mm}", time) { Type = text => time.Time = TimeSpan.Parse(text) };
			case WebView web:
				return new Shown("web", "web", web.Source switch { UrlWebViewSource url => url.Url, HtmlWebViewSource => "(html)", _ => "(none)" }, web);
			case Label label when (label.Text ?? label.FormattedText?.ToString()) is { Length: > 0 } text && !string.IsNullOrWhiteSpace(text):
				if (items is not null)
					return new Shown("item", text, text, label) { Tap = () => TapItem(items, item!, itemRoot!, label) };
				return Clickable(label) is { } clicked
					? new Shown("tap", text, text, label) { Tap = TapOf(clicked), Clicked = clicked }
					: new Shown("", text, text, label);
			default:
				return null;
		}
	}

	static Shown Input(InputView input, string? text, Action enter)
	{
		var name = input.Placeholder ?? input.AutomationId ?? "entry";
		return new Shown("entry", name, $"{name}: {text}", input) { Type = typed => { Focus(input); input.Text = typed; }, Enter = enter };
	}

	static VisualElement? _focused;

	/// <summary>A click into an entry gives it focus and takes it from the one that had it (their Focused and Unfocused events).</summary>
	static void Focus(VisualElement input)
	{
		if (_focused == input)
			return;
		if (_focused is not null)
			((IView)_focused).IsFocused = false;
		((IView)(_focused = input)).IsFocused = true;
	}

	/// <summary>A disabled control ignores the click, and one the click passes through.</summary>
	static Action Guard(VisualElement element, Action action) => () =>
	{
		if (element.IsEnabled && !element.InputTransparent)
			action();
	};

	/// <summary>A picker's drop-down: its items in a dialog; the choice becomes its selection.</summary>
	static void Choose(Picker picker, string title)
	{
		var shown = picker.GetItemsAsArray().Select(i => i?.ToString() ?? "").ToList();
		Dialogs?.Show($"choose: {title}", null, shown, (choice, _) =>
		{
			if (choice is not null)
				picker.SelectedIndex = shown.IndexOf(choice);
		});
	}

	static IEnumerable<Shown> Items(ItemsView list)
	{
		var source = list.ItemsSource?.Cast<object>().ToList() ?? [];
		if (source.Count == 0)
		{
			if (list.EmptyView is string empty)
				yield return new Shown("", empty, empty, list);
			else if (list.EmptyView is View emptyView)
			{
				emptyView.Parent ??= list;
				foreach (var line in Lines(emptyView))
					yield return line;
			}
			yield break;
		}
		foreach (var item in source)
		{
			var template = list.ItemTemplate is DataTemplateSelector selector ? selector.SelectTemplate(item, list) : list.ItemTemplate;
			foreach (var line in Item(list, item, template?.CreateContent() as Element))
				yield return line;
		}
	}

	static IEnumerable<Shown> Rows(ListView list)
	{
		var source = list.ItemsSource?.Cast<object>().ToList() ?? [];
		for (var i = 0; i < source.Count; i++)
		{
			var index = i;
			var template = list.ItemTemplate is DataTemplateSelector selector ? selector.SelectTemplate(source[i], list) : list.ItemTemplate;
			var cell = template?.CreateContent() as Cell;
			if (cell is not null)
				cell.BindingContext = source[i];
			var lines = cell is ViewCell { View: { } view } ? Lines(Adopt(view, list, source[i])).ToList() : [];
			if (cell is TextCell { } textCell)
			{
				textCell.BindingContext = source[i];
				lines.Add(new Shown("item", textCell.Text ?? "", textCell.Text ?? "", textCell));
			}
			if (lines.Count == 0)
				lines.Add(new Shown("item", source[i]?.ToString() ?? "", source[i]?.ToString() ?? "", list));
			foreach (var line in lines)
				yield return line.Tap is not null || line.Kind is "entry" or "check" ? line
					: new Shown("item", line.Name, line.Text, line.Element) { Tap = () => list.NotifyRowTapped(0, index, cell) };
		}
	}

	static Element Adopt(Element content, Element parent, object? item)
	{
		content.BindingContext = item;
		content.Parent = parent;
		return content;
	}

	/// <summary>One item of a list, shown by its template (or its text); a click on it acts as on the item's card.</summary>
	static IEnumerable<Shown> Item(ItemsView list, object item, Element? content)
	{
		if (content is not null)
		{
			var shown = false;
			foreach (var line in Lines(Adopt(content, list, item), list, item, content))
			{
				shown = true;
				yield return line;
			}
			if (shown)
				yield break;
		}
		var text = Named(item) ?? item?.ToString() ?? "";
		yield return new Shown("item", text, text, content ?? list) { Tap = () => TapItem(list, item!, content, content) };
	}

	/// <summary>
	/// A click on an item: the tap gesture or command of the card under the pointer runs, and the
	/// list selects the item when it selects at all, as a click on a WinUI list item does.
	/// </summary>
	static void TapItem(ItemsView list, object item, Element? root, Element? clicked)
	{
		for (var e = clicked; e is not null; e = e == root ? null : e.Parent)
			if (e is View view && TapOf(view) is { } tap)
			{
				tap();
				break;
			}
		if (list is SelectableItemsView { SelectionMode: SelectionMode.Single } single)
			single.SelectedItem = item;
		else if (list is SelectableItemsView { SelectionMode: SelectionMode.Multiple } multiple && !multiple.SelectedItems.Contains(item))
			multiple.SelectedItems.Add(item);
	}

	/// <summary>How a view reacts to a click: its first tap gesture, else its command.</summary>
	static Action? TapOf(View view)
	{
		if (view.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault() is { } gesture)
			return () => SendTapped.Invoke(gesture, [view, null]);
		if (CommandOf(view) is { } command)
		{
			var parameter = view.GetType().GetProperty("CommandParameter")?.GetValue(view);
			return () =>
			{
				if (view.IsEnabled && command.CanExecute(parameter))
					command.Execute(parameter);
			};
		}
		return null;
	}

	static readonly MethodInfo SendTapped = typeof(TapGestureRecognizer).GetMethod("SendTapped", BindingFlags.NonPublic | BindingFlags.Instance)!;

	static List<View> _hovered = [];

	/// <summary>The pointer moves onto an element: the views it leaves get PointerExited, the element and the views it is in PointerEntered.</summary>
	public static void Hover(Element? element)
	{
		var under = new List<View>();
		for (var e = element; e is not null; e = e.Parent)
			if (e is View view)
				under.Add(view);
		Send("SendPointerExited", _hovered.Except(under));
		Send("SendPointerEntered", under.Except(_hovered));
		_hovered = under;
	}

	static void Send(string pointer, IEnumerable<View> views)
	{
		foreach (var view in views.ToList())
			foreach (var gesture in view.GestureRecognizers.OfType<PointerGestureRecognizer>().ToList())
				typeof(PointerGestureRecognizer).GetMethod(pointer, BindingFlags.NonPublic | BindingFlags.Instance)!.Invoke(gesture, [view, null, null, null]);
	}

	static ICommand? CommandOf(Element element) =>
		element.GetType().GetProperty("Command")?.GetValue(element) as ICommand;

	/// <summary>What a click on an element clicks: the nearest view up its parents that reacts to one, if any.</summary>
	static View? Clickable(Element element)
	{
		for (Element? e = element; e is not null and not Page; e = e.Parent)
			if (e is View view && TapOf(view) is not null)
				return view;
		return null;
	}

	/// <summary>
	/// What names a view that shows no text: its screen-reader description, its AutomationId, its
	/// tool tip, the name or title of what its command or tap is given or of the item it shows, its x:Name (but the
	/// "this" a control calls itself), the image it shows, else its type.
	/// </summary>
	static string NameOf(View view, object? item = null) =>
		SemanticProperties.GetDescription(view) is { Length: > 0 } description ? description
		: view.AutomationId is { Length: > 0 } id ? id
		: ToolTipProperties.GetText(view) is string { Length: > 0 } tip ? tip
		: Named(view.GetType().GetProperty("CommandParameter")?.GetValue(view) ?? view.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault()?.CommandParameter)
			?? Named(item ?? (view.BindingContext != view.Parent?.BindingContext ? view.BindingContext : null))
			?? (view.StyleId is { Length: > 0 } name and not "this" ? name : null)
			?? view.GetVisualTreeDescendants().OfType<Image>().Select(i => i.Source switch { FileImageSource f => f.File, UriImageSource u => u.Uri?.ToString(), _ => null }).FirstOrDefault(f => !string.IsNullOrEmpty(f))
			?? view.GetType().Name;

	static string? Named(object? value) =>
		value is null or string ? value as string
		: new[] { "Name", "Title", "DisplayName" }.Select(n => value.GetType().GetProperty(n)?.GetValue(value) as string).FirstOrDefault(n => !string.IsNullOrWhiteSpace(n));
}
