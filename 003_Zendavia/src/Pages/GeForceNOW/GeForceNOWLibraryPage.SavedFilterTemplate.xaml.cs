/*
 * Builds the item template for saved filters: each item becomes an AdminGameFilterControl whose
 * command and command parameter are bound from its SavedFilterBinding context.
 */
#pragma warning disable IL2026

using Zendavia.Controls;
using Zendavia.Controls.Layout;
using Zendavia.Filtering;
using Microsoft.Maui.Controls;

namespace Zendavia.Pages.GeForceNOW;

public partial class GeForceNOWLibraryPage : CoreContentPage
{
	private static DataTemplate CreateSavedFilterTemplate()
	{
		return new DataTemplate(() =>
		{
			var filterControl = new AdminGameFilterControl();
			filterControl.SetBinding(ContentButton.CommandProperty, static (SavedFilterBinding binding) => binding.MainCommand);
			// Passing Filter as the parameter tells MainCommand which saved filter the activated
			// control stands for.
			filterControl.SetBinding(ContentButton.CommandParameterProperty, static (SavedFilterBinding binding) => binding.Filter);
			return filterControl;
		});
	}
}
