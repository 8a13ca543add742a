/*
 * Backs a XAML resource dictionary, loading its markup-defined resources when constructed.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace Zendavia.Resources.Styles;

public partial class FionaStyles : ResourceDictionary
{
	public FionaStyles()
	{
		InitializeComponent();
	}
}
