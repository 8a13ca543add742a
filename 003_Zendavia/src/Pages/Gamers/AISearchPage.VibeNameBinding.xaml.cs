using Zendavia.Controls.Layout;
using Zendavia.Models.PageInformation;
using Zendavia.Shared.Dtos.v1;
using Microsoft.Maui.Controls;

namespace Zendavia.Pages.Gamers;

public partial class AISearchPage : CoreContentPage , IPageWithInformation
{
    // Two-way binding of a vibe chip's text to the vibe's name.
    private static readonly BindingBase VibeNameBinding
        = new Binding( nameof( GamingVibeDto.Name ) , BindingMode.TwoWay );
}
