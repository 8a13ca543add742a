// Stand-in for SimpleToolkit.SimpleShell.Handlers.SimpleShellHandler (the package is not served here).
using Microsoft.Maui;
using Microsoft.Maui.Handlers;

namespace SimpleToolkit.SimpleShell.Handlers;

/// <summary>
/// The handler of a <see cref="SimpleShell"/>. The headless host draws no native views, so its
/// platform element is a plain object and it maps no properties beyond the element's own.
/// </summary>
public class SimpleShellHandler : ElementHandler<SimpleShell, object>
{
	public static readonly IPropertyMapper<SimpleShell, SimpleShellHandler> Mapper =
		new PropertyMapper<SimpleShell, SimpleShellHandler>(ElementMapper);

	public SimpleShellHandler() : base(Mapper)
	{
	}

	protected override object CreatePlatformElement() => new();
}
