/*
 * MAUI DataTemplate whose content is defined in its paired XAML.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace Zendavia.Templates.DataTemplates.Admins.GameCoverSizes;

public partial class GameCard : DataTemplate
{
	public GameCard()
	{
		// Without this call the template has no XAML-defined content.
		InitializeComponent();
	}
}
