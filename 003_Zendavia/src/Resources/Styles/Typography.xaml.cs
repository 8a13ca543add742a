/*
 * Code-behind for a XAML resource dictionary, whose entries come from its paired markup.
 */
using Microsoft.Maui.Controls;

namespace Zendavia.Resources.Styles;

public partial class Typography : ResourceDictionary
{
	public Typography()
	{
		// Loads the XAML-defined resources; without this call the dictionary stays empty.
		InitializeComponent();
	}
}
