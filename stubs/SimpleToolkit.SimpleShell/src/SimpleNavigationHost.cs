// Stand-in for SimpleToolkit.SimpleShell.SimpleNavigationHost (the package is not served here).
using Microsoft.Maui;
using Microsoft.Maui.Controls;

namespace SimpleToolkit.SimpleShell;

/// <summary>
/// The place in a <see cref="SimpleShell"/>'s content where the shell's current page is shown; the
/// page is this view's visual child.
/// </summary>
public class SimpleNavigationHost : View, IVisualTreeElement
{
	public static readonly BindableProperty CurrentPageProperty = BindableProperty.Create(
		nameof(CurrentPage), typeof(Page), typeof(SimpleNavigationHost), null);

	/// <summary>The page shown here, set by the shell that holds this host.</summary>
	public Page? CurrentPage
	{
		get => (Page?)GetValue(CurrentPageProperty);
		internal set => SetValue(CurrentPageProperty, value);
	}

	protected override void OnParentSet()
	{
		base.OnParentSet();
		if (this.FindShell() is { } shell)
			CurrentPage = shell.CurrentPage;
	}

	IReadOnlyList<IVisualTreeElement> IVisualTreeElement.GetVisualChildren()
		=> CurrentPage is not null ? [CurrentPage] : [];
}

static class ElementExtensions
{
	public static SimpleShell? FindShell(this Element element)
	{
		for (var parent = element.Parent; parent is not null; parent = parent.Parent)
			if (parent is SimpleShell shell)
				return shell;
		return null;
	}
}
