using Zendavia.Controls.Layout;
using Zendavia.ViewModels.Gamers;

namespace Zendavia.Pages.Gamers;

public partial class LocalGameDetailsPage : CoreContentPage
{
}
