/*
 * A MAUI data template; InitializeComponent in the constructor loads its layout from the matching
 * XAML.
 */
using Microsoft.Maui.Controls;
namespace Zendavia.Templates.DataTemplates.Users;
public partial class SearchedKreatorCard : DataTemplate
{
	public SearchedKreatorCard()
	{
		InitializeComponent();
	}
}
