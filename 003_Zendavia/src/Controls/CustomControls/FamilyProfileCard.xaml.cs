using Zendavia.Misc;
using Zendavia.Models;
using Zendavia.Resources.Images;
using Zendavia.ViewModels.Profiles;
using Zendavia.ViewsModels.Family;

namespace Zendavia.Controls.CustomControls;

public partial class FamilyProfileCard : SplitFocusContentButton
{
    /// <summary>
    /// The card's layout and behaviour come from XAML and the base class.
    /// </summary>
    public FamilyProfileCard()
	{
		InitializeComponent();
	}
}
