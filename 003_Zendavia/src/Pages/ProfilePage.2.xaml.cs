using CommunityToolkit.Maui.Views;
using Zendavia.Controls.Gamers;
using Zendavia.Controls.Layout;
using Zendavia.ViewModels;

using LormeDor.Domain.Daos.Libraries.Texts;

namespace Zendavia.Pages;

public partial class ProfilePage : CoreContentPage
{
}
