/*
 * A MAUI data template whose constructor builds its content from the paired XAML markup.
 */
using Microsoft.Maui.Controls;
namespace Zendavia.Templates.DataTemplates.Users;
public partial class FavoriteAppCard : DataTemplate
{
	public FavoriteAppCard()
	{
		InitializeComponent();
	}
}
