using Zendavia.Pages;
using Zendavia.StateManagement;

namespace Zendavia.Tests.App;

[Collection(AppCollection.Name)]
public class FriendsTests(BootedApp app) : IClassFixture<BootedApp>
{
    [Fact]
    public void The_friends_page_shows_a_card_for_each_friend_of_the_signed_in_profile()
    {
        var host = app.Host;
        host.Execute("type Email_Entry=ada@zendavia.test");
        host.Execute("type Password_Entry=Lantern#2024");
        host.Execute("tap Log in");
        var session = host.Services.GetRequiredService<IUserSession>();
        Assert.True(app.Until(() => session.IsAuthenticated), host.Render());
        // A first sign-in asks for the account type before the gamer pages open.
        Assert.True(app.Until(() => host.CurrentPage is AccountTypeSelectionPage), host.Render());
        host.Execute("tap Free");
        host.Execute("tap Select account");
        Assert.True(app.Until(() => host.CurrentPage is not AccountTypeSelectionPage), host.Render());

        host.Dispatcher.Run(async () =>
        {
            await Shell.Current.GoToAsync(nameof(FriendsPage));
            return 0;
        });

        // Ben is Ada's friend in stubs/ZendaviaApi/seed.json; his card shows his name and letter.
        Assert.True(app.Until(() => host.CurrentPage is FriendsPage && host.Render().Contains("\nBen\n")), host.Render());
    }
}
