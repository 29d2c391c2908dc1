using System;
using System.Linq.Expressions;

namespace Infrastructure.Helpers
{
    /// <summary>
    /// Builds predicates from parts without Expression.Invoke, which LINQ to Entities cannot
    /// translate: each part's parameter is replaced by the one parameter of the result.
    /// </summary>
    public static class ExpressionHelper
    {
        /// <summary>
        /// The body of property (e.g. j => j.Account) on parameter instead of the lambda's own.
        /// </summary>
        public static Expression ResolveProperty<T>(ParameterExpression parameter, Expression<Func<T, string>> property)
        {
            return new ParameterSwap(property.Parameters[0], parameter).Visit(property.Body);
        }

        /// <summary>
        /// One predicate over first's parameter: first and second joined by logic (And, AndAlso, Or).
        /// </summary>
        public static Expression<Func<T, bool>> EFSafeMerge<T>(this Expression<Func<T, bool>> first, Expression<Func<T, bool>> second, enMergeLogic logic)
        {
            Expression secondBody = new ParameterSwap(second.Parameters[0], first.Parameters[0]).Visit(second.Body);
            Expression body;
            switch (logic)
            {
                case enMergeLogic.AndAlso:
                    body = Expression.AndAlso(first.Body, secondBody);
                    break;
                case enMergeLogic.Or:
                    body = Expression.Or(first.Body, secondBody);
                    break;
                default:
                    body = Expression.And(first.Body, secondBody);
                    break;
            }
            return Expression.Lambda<Func<T, bool>>(body, first.Parameters);
        }

        private class ParameterSwap : ExpressionVisitor
        {
            private readonly ParameterExpression _from, _to;

            public ParameterSwap(ParameterExpression from, ParameterExpression to)
            {
                _from = from;
                _to = to;
            }

            protected override Expression VisitParameter(ParameterExpression node)
            {
                return node == _from ? _to : node;
            }
        }
    }
}
