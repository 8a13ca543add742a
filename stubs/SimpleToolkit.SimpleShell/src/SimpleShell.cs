// Stand-in for SimpleToolkit.SimpleShell.SimpleShell (the package is not served here).
using System.Collections.ObjectModel;
using Microsoft.Maui;
using Microsoft.Maui.Controls;

namespace SimpleToolkit.SimpleShell;

/// <summary>
/// A Shell that draws none of its own chrome: it shows its <see cref="Content"/>, in which a
/// <see cref="SimpleNavigationHost"/> shows the page the shell has navigated to. Routes, GoToAsync and
/// the navigation stack are the Shell's own.
/// </summary>
[ContentProperty(nameof(Children))]
public class SimpleShell : Shell, IVisualTreeElement
{
	public static readonly BindableProperty ContentProperty = BindableProperty.Create(
		nameof(Content), typeof(View), typeof(SimpleShell), null,
		propertyChanged: (b, o, n) => ((SimpleShell)b).OnContentChanged((View?)o, (View?)n));

	public static readonly BindableProperty CurrentPageProperty = BindableProperty.Create(
		nameof(CurrentPage), typeof(Page), typeof(SimpleShell), null,
		propertyChanged: (b, _, n) => ((SimpleShell)b).UpdateNavigationHosts());

	Window? _window;

	public SimpleShell()
	{
		Children = new SimpleShellChildren(this);
		Navigated += (_, _) => RefreshCurrentPage();
		Appearing += (_, _) => RefreshCurrentPage();
	}

	/// <summary>The view the shell shows; it holds the <see cref="SimpleNavigationHost"/>.</summary>
	public View? Content
	{
		get => (View?)GetValue(ContentProperty);
		set => SetValue(ContentProperty, value);
	}

	/// <summary>The page shown in the navigation host: the top of the current section's stack.</summary>
	public new Page? CurrentPage
	{
		get => (Page?)GetValue(CurrentPageProperty);
		private set => SetValue(CurrentPageProperty, value);
	}

	/// <summary>
	/// What XAML puts directly inside the shell: a view becomes its <see cref="Content"/>, shell
	/// items (and sections, contents, pages, menu items) become its items.
	/// </summary>
	public IList<object> Children { get; }

	protected override void OnBindingContextChanged()
	{
		base.OnBindingContextChanged();
		if (Content is { } content)
			SetInheritedBindingContext(content, BindingContext);
	}

	protected override void OnPropertyChanged(string? propertyName = null)
	{
		base.OnPropertyChanged(propertyName);
		// The shell's window is its items' and their pages' too, as a Shell hands it down (its visual children here are its content).
		if (propertyName is nameof(Window))
			foreach (var item in Items)
				Microsoft.Maui.Controls.Internals.PropertyPropagationExtensions.PropagatePropertyChanged(propertyName, item, this);
		if (propertyName is nameof(CurrentItem) or nameof(Window))
			RefreshCurrentPage();
	}

	protected override void OnParentSet()
	{
		if (_window is not null)
			_window.HandlerChanged -= OnWindowHandlerChanged;
		base.OnParentSet();
		_window = Parent as Window;
		if (_window is not null)
			_window.HandlerChanged += OnWindowHandlerChanged;
		RefreshCurrentPage();
	}

	void OnWindowHandlerChanged(object? sender, EventArgs e) => RefreshCurrentPage();

	protected override void OnHandlerChanged()
	{
		base.OnHandlerChanged();
		RefreshCurrentPage();
	}

	void OnContentChanged(View? oldContent, View? newContent)
	{
		if (oldContent is not null)
			RemoveLogicalChild(oldContent);
		if (newContent is not null)
		{
			AddLogicalChild(newContent);
			SetInheritedBindingContext(newContent, BindingContext);
		}
		UpdateNavigationHosts();
	}

	/// <summary>
	/// Creates the current shell content's page if nobody has yet (a platform shell does that when it
	/// shows the content, once the shell is in an app whose services make the page), and takes the
	/// page on top of the stack as the current page.
	/// </summary>
	void RefreshCurrentPage()
	{
		if (HasMauiContext() && CurrentItem?.CurrentItem?.CurrentItem is IShellContentController content)
			content.GetOrCreateContent();
		CurrentPage = base.CurrentPage;
	}

	/// <summary>
	/// Whether the shell or an element above it, below the application, has a handler with the
	/// app's services, where the shell content looks for them to make its page.
	/// </summary>
	bool HasMauiContext()
	{
		for (Element? element = this; element is not null and not IApplication; element = element.Parent)
			if (element.Handler?.MauiContext is not null)
				return true;
		return false;
	}

	void UpdateNavigationHosts()
	{
		if (Content is null)
			return;
		foreach (var host in Content.GetVisualTreeDescendants().OfType<SimpleNavigationHost>())
			host.CurrentPage = CurrentPage;
	}

	/// <summary>The shell's content (or, without one, its current page), then the modal pages shown over it.</summary>
	IReadOnlyList<IVisualTreeElement> IVisualTreeElement.GetVisualChildren()
	{
		RefreshCurrentPage();
		var children = new List<IVisualTreeElement>();
		if (Content is not null)
			children.Add(Content);
		else if (CurrentPage is not null)
			children.Add(CurrentPage);
		children.AddRange(Navigation.ModalStack);
		return children;
	}

	sealed class SimpleShellChildren(SimpleShell shell) : Collection<object>
	{
		protected override void InsertItem(int index, object item)
		{
			switch (item)
			{
				case View view:
					shell.Content = view;
					break;
				case ShellItem shellItem:
					shell.Items.Add(shellItem);
					break;
				case ShellSection section:
					shell.Items.Add(section);
					break;
				case ShellContent content:
					shell.Items.Add(content);
					break;
				case TemplatedPage page:
					shell.Items.Add(page);
					break;
				case MenuItem menuItem:
					shell.Items.Add(menuItem);
					break;
				default:
					throw new ArgumentException($"A {item.GetType().Name} cannot be put in a shell.", nameof(item));
			}
			base.InsertItem(index, item);
		}
	}
}
