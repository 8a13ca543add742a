using Zendavia.Pages.Admins;
using Zendavia.ViewModels.Admins;

namespace Zendavia.Tests.App;

/// <summary>A verdict is for good, so the test puts the backend back with a reseed, in an app of its own.</summary>
[Collection(AppCollection.Name)]
public class AdminTrailerReviewTests(BootedApp app) : AdminTests(app), IClassFixture<BootedApp>
{
    [Fact]
    public void An_admin_approves_a_pending_trailer_from_the_review_page_but_not_one_whose_source_is_on_hold()
    {
        var host = App.Host;
        Open<AdminReframeReviewPage>("Trailer Review");
        Assert.True(App.Until(() => host.CurrentPage is AdminReframeReviewPage { BindingContext: AdminReframeReviewViewModel { IsLoading: false, SelectedRender: not null } }), host.Render());
        var review = (AdminReframeReviewViewModel)host.CurrentPage!.BindingContext;

        // The seeded queue: one render awaiting a verdict; approving it moves it to the approved queue.
        var pending = review.SelectedRender!;
        host.Execute("tap Approve");
        Assert.True(App.Until(() => !review.IsLoading && review.Renders.All(r => r.Id != pending.Id)), host.Render());
        State("Approved");
        Assert.True(App.Until(() => !review.IsLoading && review.Renders.Any(r => r.Id == pending.Id && r.Decisions[^1].Verdict == "approved")), host.Render());
        // Each render's decisions: the seeded one's made automatically, this one's by the admin.
        Assert.True(App.Until(() => host.Render().Contains("Decisions\n") && host.Render().Contains(" - approved by auto - \n")), host.Render());
        host.Execute("tap Generation 2");
        Assert.True(App.Until(() => host.Render().Contains(" - approved by admin - \n")), host.Render());

        // A render whose source is on hold stays in the held queue, and the page shows why.
        State("Held");
        Assert.True(App.Until(() => !review.IsLoading && review.SelectedRender is { Source.Hold: not null }), host.Render());
        var held = review.SelectedRender!;
        host.Execute("tap Approve");
        Assert.True(App.Until(() => !review.IsLoading && review.StatusMessage?.Contains("on hold") == true), host.Render());
        Assert.Contains(review.Renders, r => r.Id == held.Id);

        Reseed();

        void State(string state)
        {
            host.Execute("tap State");
            Assert.Equal("tapped", host.Execute($"tap {state}"));
        }
    }
}
