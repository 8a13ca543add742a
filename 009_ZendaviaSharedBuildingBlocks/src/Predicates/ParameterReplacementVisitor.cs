using System.Linq.Expressions;

namespace Zendavia.Shared.BuildingBlocks.Predicates;

/// <summary>
/// Rewrites every use of one parameter in an expression to another parameter.
/// </summary>
internal sealed class ParameterReplacementVisitor(ParameterExpression source, ParameterExpression target) : ExpressionVisitor
{
	public static Expression ReplaceParameter(Expression expression, ParameterExpression source, ParameterExpression target) =>
		new ParameterReplacementVisitor(source, target).Visit(expression);

	protected override Expression VisitParameter(ParameterExpression node) => node == source ? target : base.VisitParameter(node);
}
