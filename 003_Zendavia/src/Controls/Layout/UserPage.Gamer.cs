using Zendavia.Models.Search;
using Zendavia.Pages.Abstractions;
using Microsoft.Maui.Dispatching;

namespace Zendavia.Controls.Layout
{
    public partial class UserContentPage : PageBase
    {

    }
}
