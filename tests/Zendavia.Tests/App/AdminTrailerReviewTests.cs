using Zendavia.Pages.Admins;
using Zendavia.ViewModels.Admins;

namespace Zendavia.Tests.App;

[Collection(AppCollection.Name)]
public class AdminTrailerReviewTests(BootedApp app) : IClassFixture<BootedApp>
{
    [Fact]
    public void An_admin_approves_a_pending_trailer_from_the_review_page_but_not_one_whose_source_is_on_hold()
    {
        var host = app.Host;
        host.Execute("type EMAIL=admin@zendavia.test");
        host.Execute("type PASSWORD=Beacon#2024");
        host.Execute("tap Log in");
        Assert.True(app.Until(() => host.CurrentPage is AdminPage), host.Render());
        host.Execute("tap Trailer Review");
        Assert.True(app.Until(() => host.CurrentPage is AdminReframeReviewPage { BindingContext: AdminReframeReviewViewModel { IsLoading: false, SelectedRender: not null } }), host.Render());
        var review = (AdminReframeReviewViewModel)host.CurrentPage!.BindingContext;

        // The seeded queue: one render awaiting a verdict; approving it moves it to the approved queue.
        var pending = review.SelectedRender!;
        host.Execute("tap Approve");
        Assert.True(app.Until(() => !review.IsLoading && review.Renders.All(r => r.Id != pending.Id)), host.Render());
        State("Approved");
        Assert.True(app.Until(() => !review.IsLoading && review.Renders.Any(r => r.Id == pending.Id && r.Decisions[^1].Verdict == "approved")), host.Render());

        // A render whose source is on hold stays in the held queue, and the page shows why.
        State("Held");
        Assert.True(app.Until(() => !review.IsLoading && review.SelectedRender is { Source.Hold: not null }), host.Render());
        var held = review.SelectedRender!;
        host.Execute("tap Approve");
        Assert.True(app.Until(() => !review.IsLoading && review.StatusMessage?.Contains("on hold") == true), host.Render());
        Assert.Contains(review.Renders, r => r.Id == held.Id);

        void State(string state)
        {
            host.Execute("tap State");
            Assert.Equal("tapped", host.Execute($"tap {state}"));
        }
    }
}
