using Zendavia.Pages;

namespace Zendavia.Tests.App;

[Collection(AppCollection.Name)]
public class FriendsTests(BootedApp app) : IClassFixture<BootedApp>
{
    [Fact]
    public void The_friends_page_shows_a_card_for_each_friend_of_the_signed_in_profile()
    {
        var host = app.Host;
        app.SignIn("ada@zendavia.test", "Lantern#2024", "Ada");

        host.Dispatcher.Run(async () =>
        {
            await Shell.Current.GoToAsync(nameof(FriendsPage));
            return 0;
        });

        // Ben is Ada's friend in stubs/ZendaviaApi/seed.json; his card shows his name and letter.
        Assert.True(app.Until(() => host.CurrentPage is FriendsPage && host.Render().Contains("\n[tap] Ben\n")), host.Render());
    }
}
