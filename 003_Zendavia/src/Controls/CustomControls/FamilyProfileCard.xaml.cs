/*
 * Card button whose constructor only loads its XAML-defined layout.
 */
using Zendavia.Models;

namespace Zendavia.Controls.CustomControls;

public partial class FamilyProfileCard : SplitFocusContentButton
{
    public FamilyProfileCard()
	{
		InitializeComponent();
	}
}
