using System.Threading.Channels;
using Zendavia.Controls.Layout;
using Zendavia.Shared.Dtos.v1;
using Zendavia.ViewModels.Gamers;

namespace Zendavia.Pages.Gamers;

public partial class GameDetailsPage : CoreContentPage
{
    #region fields

    #endregion fields
}
