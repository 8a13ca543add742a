/*
 * Grid page template whose content InitializeComponent builds from the paired XAML.
 */
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Layouts;
using Microsoft.Maui.Controls;

namespace Zendavia.Templates.Pages.Admins;

public partial class GenericPage : Grid
{
	public GenericPage()
	{
		InitializeComponent();
	}
}
