/*
 * Checks that two predicate lambdas written with different parameter names combine into one
 * expression that can be compiled and called.
 */
using Zendavia.Shared.BuildingBlocks.Predicates;

namespace Zendavia.Tests.Libraries;

public class PredicateBuilderTests
{
    [Fact]
    public void And_and_Or_compose_two_lambdas_over_one_parameter()
    {
        var even = PredicateBuilder.Create<int>(x => x % 2 == 0);
        var big = PredicateBuilder.Create<int>(y => y > 10);

        // With x from even and y from big, And(12) is true (even and over 10), And(11) is false,
        // Or(11) is true (over 10) and Or(3) is false (neither).
        var both = even.And(big).Compile();
        var either = even.Or(big).Compile();

        Assert.True(both(12));
        Assert.False(both(11));
        Assert.True(either(11));
        Assert.False(either(3));
    }
}
