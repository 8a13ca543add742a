/*
 * Builds the family profile page, passing its view model to the base page and binding the page to
 * it.
 */
using Zendavia.Controls.Layout;
using Zendavia.ViewModels.Gamers;

namespace Zendavia.Pages.Gamers;

public partial class FamilyProfilePage : CoreContentPage
{
	public FamilyProfilePage(FamilyProfileViewModel familyViewModel)	: base(familyViewModel)
	{
		InitializeComponent();
		BindingContext = familyViewModel;
	}
}
