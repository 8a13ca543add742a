using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;
using Zendavia.Controls;

namespace Zendavia.Extensions;

/// <summary>
/// ProvideValue needs the target object, so XAML must supply IProvideValueTarget.
/// </summary>
[RequireService([typeof(IProvideValueTarget)])]
public sealed class ContentButtonHoveringExtension : IMarkupExtension<BindingBase>
{
	public BindingBase ProvideValue(IServiceProvider serviceProvider)
	{
		// The binding resolves to the ContentButton itself or to its nearest ancestor. Used on any
		// other element, the binding finds no source.
		if (serviceProvider.GetService(typeof(IProvideValueTarget)) is IProvideValueTarget target)
		{
			if (target.TargetObject is BindableObject bindableTarget)
			{
				// If we're at the ContentButton level, bind directly to its IsHovering property
				if (bindableTarget is ContentButton)
				{
					return new Binding(
						"IsHovering",
						mode: BindingMode.Default,
						source: new RelativeBindingSource(RelativeBindingSourceMode.Self, null, 1));
				}

				// Otherwise, find the parent ContentButton
				return new Binding(
					"IsHovering",
					mode: BindingMode.Default,
					source: new RelativeBindingSource(
						RelativeBindingSourceMode.FindAncestor,
						typeof(ContentButton),
						1));
			}
		}

		// If we can't determine the target, we'll throw an exception
		throw new InvalidOperationException("ContentButtonHoveringExtension can only be used on elements inside a ContentButton");
	}

	/// <summary>
	/// The non-generic interface forwards here so both XAML paths return the same binding.
	/// </summary>
	object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider) => ProvideValue(serviceProvider);
}
