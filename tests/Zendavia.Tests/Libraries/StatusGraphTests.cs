/*
 * Checks status graphs built from chains and single transitions. CanTransition answers whether the
 * target can be reached through one or more allowed steps. Cycles are allowed and must not stop
 * the search from ending.
 */
using Zendavia.Shared.BuildingBlocks.StatusGraphs;

namespace Zendavia.Tests.Libraries;

public class StatusGraphTests
{
    private enum Step { Draft, Review, Published, Archived }

    [Fact]
    public void A_chain_reaches_every_later_status_but_never_back()
    {
        // A chain adds Draft to Review and Review to Published. Reaching Published from Draft
        // takes both steps.
        var graph = StatusGraph<Step>.CreateBuilder()
            .AddChain(Step.Draft, Step.Review, Step.Published)
            .Build();

        Assert.True(graph.CanTransition(Step.Draft, Step.Review));
        Assert.True(graph.CanTransition(Step.Draft, Step.Published));
        Assert.False(graph.CanTransition(Step.Published, Step.Draft));
        // Without a cycle a status can't reach itself. Archived is in no transition here at all.
        Assert.False(graph.CanTransition(Step.Draft, Step.Draft));
        Assert.False(graph.CanTransition(Step.Draft, Step.Archived));
    }

    [Fact]
    public void A_cycle_lets_a_status_reach_itself_and_terminates()
    {
        // Review points back to Draft, so Draft reaches itself by going through Review. Archived
        // is reached from Draft through Review.
        var graph = StatusGraph<Step>.CreateBuilder()
            .AddChain(Step.Draft, Step.Review)
            .AddTransition(Step.Review, Step.Draft)
            .AddTransition(Step.Review, Step.Archived)
            .Build();

        Assert.True(graph.CanTransition(Step.Draft, Step.Draft));
        Assert.True(graph.CanTransition(Step.Draft, Step.Archived));
        // Archived has no outgoing transitions, so it reaches nothing.
        Assert.False(graph.CanTransition(Step.Archived, Step.Review));
    }
}
