/*
 * Combines LINQ predicate lambdas while keeping them as expression trees that query providers can
 * translate. And and Or merge two lambdas through Compose, which rewrites the second lambda's
 * parameters into the first's so both bodies refer to one parameter. Not negates a body in place.
 * True and False serve as starting values when conditions are built up in a loop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Zendavia.Shared.Utilities;

public static class PredicateBuilder
{
    public static Expression<Func<T, bool>> True<T>() => param => true;
    public static Expression<Func<T, bool>> False<T>() => param => false;

    public static Expression<Func<T, bool>> Create<T>(Expression<Func<T, bool>> predicate) => predicate;

    public static Expression<Func<T, bool>> And<T>(this Expression<Func<T, bool>> first, Expression<Func<T, bool>> second) => first.Compose(second, Expression.AndAlso);

    public static Expression<Func<T, bool>> Or<T>(this Expression<Func<T, bool>> first, Expression<Func<T, bool>> second) => first.Compose(second, Expression.OrElse);

    public static Expression<Func<T, bool>> Not<T>(this Expression<Func<T, bool>> expression) => Expression.Lambda<Func<T, bool>>(Expression.Not(expression.Body), expression.Parameters);

    private static Expression<T> Compose<T>(this Expression<T> first, Expression<T> second, Func<Expression, Expression, Expression> merge)
    {
        // Parameters are paired by position: for x => x.A and y => y.B, y maps to x, which gives x
        // => x.A && x.B.
        var map = first.Parameters
            .Select((p, i) => new
            {
                F = p,
                S = second.Parameters[i]
            })
            .ToDictionary(p => p.S, p => p.F);

        var bodyFromSecond = ParameterRebinder.ReplaceParameters(map, second.Body);
        var body = merge(first.Body, bodyFromSecond);

        return Expression.Lambda<T>(body, first.Parameters);
    }

    private sealed class ParameterRebinder : ExpressionVisitor
    {
        private readonly Dictionary<ParameterExpression, ParameterExpression> map;

        private ParameterRebinder(Dictionary<ParameterExpression, ParameterExpression> map) => this.map = map ?? [];

        public static Expression ReplaceParameters(Dictionary<ParameterExpression, ParameterExpression> map, Expression exp) => new ParameterRebinder(map).Visit(exp);

        /// <summary>
        /// Parameters not found in the map, such as those declared by nested lambdas, are left
        /// unchanged.
        /// </summary>
        protected override Expression VisitParameter(ParameterExpression p)
        {
            if (map.TryGetValue(p, out var newParam))
            {
                p = newParam;
            }

            return base.VisitParameter(p);
        }
    }
}
