using System.Linq.Expressions;

namespace Zendavia.Shared.BuildingBlocks.Predicates;

/// <summary>
/// Provides methods to combine and manipulate LINQ expression predicates.
/// </summary>
public static class PredicateBuilder
{
	/// <summary>
	/// One instance per T. IsTrue and IsFalse compare by reference, so only the predicates returned
	/// by True&lt;T&gt;() and False&lt;T&gt;() are recognised. A separately written `_ =&gt; true`
	/// is not.
	/// </summary>
	private static class DefaultPredicates<T>
	{
		public static readonly Expression<Func<T, bool>> True = _ => true;
		public static readonly Expression<Func<T, bool>> False = _ => false;
	}

	/// <summary>
	/// Returns a predicate that always evaluates to true.
	/// </summary>
	public static Expression<Func<T, bool>> True<T>() => DefaultPredicates<T>.True;

	/// <summary>
	/// Returns a predicate that always evaluates to false.
	/// </summary>
	public static Expression<Func<T, bool>> False<T>() => DefaultPredicates<T>.False;

	/// <summary>
	/// Determines if the supplied predicate is the default predicate that always evaluates to true.
	/// </summary>
	/// <typeparam name="T">The type of the argument that the expression evaluates.</typeparam>
	/// <param name="expression">The expression to evaluate.</param>
	/// <returns>true if the expression always evaluates to true; otherwise, false.</returns>
	public static bool IsTrue<T>(this Expression<Func<T, bool>> expression) => expression == DefaultPredicates<T>.True;

	/// <summary>
	/// Determines if the supplied predicate is the default predicate that always evaluates to false.
	/// </summary>
	/// <typeparam name="T">The type of the argument that the expression evaluates.</typeparam>
	/// <param name="expression">The expression to evaluate.</param>
	/// <returns>true if the expression always evaluates to false; otherwise, false.</returns>
	public static bool IsFalse<T>(this Expression<Func<T, bool>> expression) => expression == DefaultPredicates<T>.False;

	/// <summary>
	/// Creates a new expression from an existing one.
	/// </summary>
	/// <typeparam name="T">The type of the argument that the expression evaluates.</typeparam>
	/// <param name="expression">The expression to clone.</param>
	/// <returns>An expression identical to the one passed in.</returns>
	public static Expression<Func<T, bool>> Create<T>(Expression<Func<T, bool>> expression) => expression;

	/// <summary>
	/// Combines two expressions using a logical AND operation.
	/// The expressions are optimized to remove unnecessary complexity.
	/// </summary>
	/// <typeparam name="T">The type of the argument that the expressions evaluate.</typeparam>
	/// <param name="first">The first expression to compare.</param>
	/// <param name="second">The second expression to compare.</param>
	/// <returns>A new expression that represents the logical AND of the two expressions.</returns>
	public static Expression<Func<T, bool>> And<T>(this Expression<Func<T, bool>> first, Expression<Func<T, bool>> second)
	{
		// True is the identity for AND. Because this check comes first, True().And(False())
		// returns the cached False. The short-cuts return an argument instance rather than a new
		// lambda.
		if (first.IsTrue())
			return second;

		if (second.IsTrue())
			return first;

		// False absorbs AND; the other operand is dropped without being evaluated.
		if (first.IsFalse() || second.IsFalse())
			return False<T>();

		return first.Compose(second, Expression.AndAlso);
	}

	/// <summary>
	/// Combines two expressions using a logical OR operation.
	/// The expressions are optimized to remove unnecessary complexity.
	/// </summary>
	/// <typeparam name="T">The type of the argument that the expressions evaluate.</typeparam>
	/// <param name="first">The first expression to compare.</param>
	/// <param name="second">The second expression to compare.</param>
	/// <returns>A new expression that represents the logical OR of the two expressions.</returns>
	public static Expression<Func<T, bool>> Or<T>(this Expression<Func<T, bool>> first, Expression<Func<T, bool>> second)
	{
		// Mirror of And: False is the identity for OR, and True absorbs it.
		if (first.IsFalse())
			return second;

		if (second.IsFalse())
			return first;

		if (first.IsTrue() || second.IsTrue())
			return True<T>();

		return first.Compose(second, Expression.OrElse);
	}

	/// <summary>
	/// Negates a predicate by applying a logical NOT operation.
	/// </summary>
	/// <typeparam name="T">The type of the argument that the expression evaluates.</typeparam>
	/// <param name="expression">The expression to negate.</param>
	/// <returns>A new expression that represents the logical NOT of the original expression.</returns>
	public static Expression<Func<T, bool>> Not<T>(this Expression<Func<T, bool>> expression) => Expression.Lambda<Func<T, bool>>(Expression.Not(expression.Body), expression.Parameters);

	/// <summary>
	/// Composes two lambda expressions into a single lambda via expression body substitution and a
	/// merge function (typically <see cref="Expression.AndAlso"/> or <see cref="Expression.OrElse"/>).
	/// </summary>
	private static Expression<Func<T, bool>> Compose<T>(
		this Expression<Func<T, bool>> first,
		Expression<Func<T, bool>> second,
		Func<Expression, Expression, Expression> merge)
	{
		// The second body's parameter is rewritten to the first's so the merged body uses a single
		// parameter. Without this the lambda would refer to an unbound parameter and fail when
		// compiled or translated.
		var replacedBody = ParameterReplacementVisitor.ReplaceParameter(
			second.Body,
			second.Parameters[0],
			first.Parameters[0]);

		return Expression.Lambda<Func<T, bool>>(
			merge(first.Body, replacedBody),
			first.Parameters);
	}
}
