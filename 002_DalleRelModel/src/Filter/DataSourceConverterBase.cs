/*
 * Turns client filter and sort descriptions, FilterDTO trees and SortDTO, into LINQ expression
 * trees over an element type T. StandardiseFilter walks a filter to its leaves. At each leaf it
 * renames the field through the optional mapper and expands relative date operators such as Today
 * or LastMonth into a two-child And group of concrete bounds. ToExpression then walks the
 * standardised tree, builds one comparison lambda per leaf in ToSingleExpression and merges
 * siblings using the parent's logic. A leaf whose value fails the type check gives no predicate,
 * and its exception is collected in an out list rather than thrown; the input DTOs are changed in
 * place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Linq.Expressions;
using Infrastructure.Exchange;
using Infrastructure.Helpers;
using Infrastructure.ExtensionMethods;

namespace DalleRel.Model.Filter
{
    public class DataSourceConverterBase
    {
        /// <summary>
        /// Stays null when the constructor gets no mapper; StandardiseFilter and StandardiseSort
        /// then leave field names as they are.
        /// </summary>
        private ICanMap _mapper;
        public DataSourceConverterBase(ICanMap mapper = null)
        {
            if (mapper != null) { _mapper = mapper;}
        }

        /// <summary>
        /// Recurses depth first. A node with children keeps its own Field, Operator and Logic and
        /// only has Filters replaced by a new list of standardised children. A node whose Filters
        /// is null or empty is treated as a leaf and remapped. The same object is mutated and
        /// returned, so the caller's DTO changes too.
        /// </summary>
        public virtual FilterDTO StandardiseFilter(FilterDTO requestFilter)
        {
            if (requestFilter.Filters == null || requestFilter.Filters.Count() == 0)
                return RemapFilter(requestFilter);

            List<FilterDTO> f = requestFilter.Filters.ToList();
            List<FilterDTO> remappedFilters = new List<FilterDTO>();
            foreach (var filter in f)
                remappedFilters.Add(StandardiseFilter(filter));

            requestFilter.Filters = remappedFilters;
            return requestFilter;
        }
        private FilterDTO RemapFilter(FilterDTO oldFilter)
        {
            // The field is mapped before StandardiseOperator runs, so the date-bound children it
            // creates copy the already mapped name and need no second mapping pass.
            if (_mapper != null) { oldFilter.Field = _mapper.TryToMap(oldFilter.Field); }
            oldFilter = StandardiseOperator(oldFilter);
            return oldFilter;
        }
        /// <summary>
        /// Only Field is touched; the returned object is the one passed in.
        /// </summary>
        public virtual SortDTO StandardiseSort(SortDTO sort)
        {
            if(_mapper != null) {sort.Field = _mapper.TryToMap(sort.Field);}
            return sort;
        }

        /// <summary>
        /// A group (non-null Filters) is folded left to right: the first non-null child predicate
        /// seeds the result and each later one is merged into it through EFSafeMerge, so children
        /// A, B, C combine as (A with B) with C. Children yielding null are skipped, so an empty
        /// Filters list, or one whose children all yield null, returns null.
        /// </summary>
        public Expression<Func<T, bool>> ToExpression<T>(FilterDTO filter, out List<Exception> silentExceptions)
        {
            Expression<Func<T, bool>> predicate = null;
            silentExceptions = new List<Exception>();

            if (filter != null && filter.Filters != null)
            {
                foreach (FilterDTO childfilter in filter.Filters)
                {
                    List<Exception> childSilentExeptions;
                    Expression<Func<T, bool>> childpredicate = ToExpression<T>(childfilter, out childSilentExeptions);

                    // Union appends the child's exceptions but drops any equal to ones already
                    // gathered, which for exceptions means the same object; the result replaces
                    // the running list.
                    if (childSilentExeptions.Count > 0)
                        silentExceptions = silentExceptions.Union(childSilentExeptions).ToList();

                    if (childpredicate != null)
                    {
                        if (predicate == null)
                            predicate = childpredicate;
                        else
                            predicate = predicate.EFSafeMerge(childpredicate, OperatorAdapter(filter.Logic.ToEnum<enFilterLogicType>()));
                    }
                }
            }
            else
            {
                Exception silentException;
                // Covers both a null filter, for which ToSingleExpression returns a null
                // predicate, and a leaf.
                predicate = ToSingleExpression<T>(filter, out silentException);
                if (silentException != null)
                    silentExceptions.Add(silentException);
            }

            return predicate;
        }

        /// <summary>
        /// Builds item =&gt; item.Field for ordering. Field is used as given, since mapping happens
        /// only in StandardiseSort, and Expression.PropertyOrField throws ArgumentException if T
        /// has no such property or field.
        /// </summary>
        public Expression<Func<T, object>> ToExpression<T>(SortDTO sort)
        {
            var item = Expression.Parameter(typeof(T), "item");
            return Expression.Lambda<Func<T, object>>(Expression.PropertyOrField(item, sort.Field), item);
        }

        /// <summary>
        /// Translates filter logic into the merge logic EFSafeMerge takes.
        /// </summary>
        public enMergeLogic OperatorAdapter(enFilterLogicType filterLogic)
        {
            switch (filterLogic)
            {
                case enFilterLogicType.And:
                    return enMergeLogic.And;
                case enFilterLogicType.Or:
                    return enMergeLogic.Or;
                default:
                    return enMergeLogic.And;
            }
        }

        /// <summary>
        /// Adapts the server filter to fit the input model.
        /// I.e. A string search of "contains" in the UI could be adapted to "equal to" if it is a numeric field
        /// </summary>
        public enFilterOperatorType OperatorAdapterFrom<T>(FilterDTO filter, Type toType)
        {
            // T is checked against the incoming side and toType against the target member. For
            // example, a GreaterThan filter where T is int and toType is string becomes Contains.
            // When both types are string, neither switch runs and the parsed operator comes back
            // unchanged, as it does for every other type pair.
            var fromFilterOperator = filter.Operator.ToEnum<enFilterOperatorType>();

            if (typeof(T) == typeof(string))
            {
                // Only int, long and short count as numeric here; types such as decimal or double
                // keep their operator.
                if (toType == typeof(int) || toType == typeof(long) || toType == typeof(short))
                    switch (fromFilterOperator)
                    {
                        case enFilterOperatorType.StartsWith:
                        case enFilterOperatorType.EndsWith:
                        case enFilterOperatorType.Contains:
                        case enFilterOperatorType.DoesNotContain:
                            return enFilterOperatorType.EqualTo;
                        default:
                            return fromFilterOperator;
                    };
            }

            if (toType == typeof(string))
            {
                if (typeof(T) == typeof(int) || typeof(T) == typeof(long) || typeof(T) == typeof(short))
                    switch (fromFilterOperator)
                    {
                        case enFilterOperatorType.LessThan:
                        case enFilterOperatorType.LessThanOrEqual:
                        case enFilterOperatorType.GreaterThan:
                        case enFilterOperatorType.GreaterThanOrEqual:
                            return enFilterOperatorType.Contains;
                        default:
                            return fromFilterOperator;
                    };
            }
            return filter.Operator.ToEnum<enFilterOperatorType>();
        }

        protected FilterDTO StandardiseOperator(FilterDTO filter)
        {
            // Each relative date case adds exactly two children under And, a GreaterThanOrEqual
            // lower bound and an upper bound, both on the same field. Logic is stored as the
            // enum's name string.
            List<FilterDTO> filters = new List<FilterDTO>();
            switch (filter.Operator.ToEnum<enFilterOperatorType>())
            {
                // All dates
                case enFilterOperatorType.Today:
                    // The day cases use a half-open range. For today D, Today gives D 00:00 <=
                    // value < D+1 00:00, so any time on D matches and the next midnight does not.
                    filter.Logic = enFilterLogicType.And.ToString();
                    filters.Add(new FilterDTO { Operator = enFilterOperatorType.GreaterThanOrEqual.ToString(), Field = filter.Field, Value = DateTime.Today.Date });
                    filters.Add(new FilterDTO { Operator = enFilterOperatorType.LessThan.ToString(), Field = filter.Field, Value = DateTime.Today.AddDays(1).Date });
                    filter.Filters = filters;
                    break;
                // Tomorrow shifts both day bounds forward by one, giving [D+1, D+2), and Yesterday
                // shifts them back, giving [D-1, D).
                case enFilterOperatorType.Tomorrow:
                    filter.Logic = enFilterLogicType.And.ToString();
                    filters.Add(new FilterDTO { Operator = enFilterOperatorType.GreaterThanOrEqual.ToString(), Field = filter.Field, Value = DateTime.Today.AddDays(1).Date });
                    filters.Add(new FilterDTO { Operator = enFilterOperatorType.LessThan.ToString(), Field = filter.Field, Value = DateTime.Today.AddDays(2).Date });
                    filter.Filters = filters;
                    break;
                case enFilterOperatorType.Yesterday:
                    filter.Logic = enFilterLogicType.And.ToString();
                    filters.Add(new FilterDTO { Operator = enFilterOperatorType.GreaterThanOrEqual.ToString(), Field = filter.Field, Value = DateTime.Today.AddDays(-1).Date });
                    filters.Add(new FilterDTO { Operator = enFilterOperatorType.LessThan.ToString(), Field = filter.Field, Value = DateTime.Today.Date });
                    filter.Filters = filters;
                    break;

                // Week
                case enFilterOperatorType.ThisWeek:
                    // Weeks run Monday through Sunday, with both ends computed from the current
                    // time.
                    DateTime startOfThisWeek = DateTime.Now.StartOfWeek(DayOfWeek.Monday);
                    DateTime endOfThisWeek = DateTime.Now.EndOfWeek(DayOfWeek.Sunday);
                    filter.Logic = enFilterLogicType.And.ToString();
                    // The week, month and year cases take both bounds inclusively, from the first
                    // to the last tick of the period, so a value at midnight of its first day matches.
                    filters.Add(new FilterDTO { Operator = enFilterOperatorType.GreaterThanOrEqual.ToString(), Field = filter.Field, Value = startOfThisWeek });
                    filters.Add(new FilterDTO { Operator = enFilterOperatorType.LessThanOrEqual.ToString(), Field = filter.Field, Value = endOfThisWeek });
                    filter.Filters = filters;
                    break;
                case enFilterOperatorType.LastWeek:
                    filter.Logic = enFilterLogicType.And.ToString();
                    // Moving Now by seven days before taking the week bounds lands in the
                    // neighbouring Monday-to-Sunday week, whatever weekday today is.
                    filters.Add(new FilterDTO { Operator = enFilterOperatorType.GreaterThanOrEqual.ToString(), Field = filter.Field, Value = DateTime.Now.AddDays(-7).StartOfWeek(DayOfWeek.Monday) });
                    filters.Add(new FilterDTO { Operator = enFilterOperatorType.LessThanOrEqual.ToString(), Field = filter.Field, Value = DateTime.Now.AddDays(-7).EndOfWeek(DayOfWeek.Sunday) });
                    filter.Filters = filters;
                    break;
                case enFilterOperatorType.NextWeek:
                    filter.Logic = enFilterLogicType.And.ToString();
                    filters.Add(new FilterDTO { Operator = enFilterOperatorType.GreaterThanOrEqual.ToString(), Field = filter.Field, Value = DateTime.Now.AddDays(7).StartOfWeek(DayOfWeek.Monday) });
                    filters.Add(new FilterDTO { Operator = enFilterOperatorType.LessThanOrEqual.ToString(), Field = filter.Field, Value = DateTime.Now.AddDays(7).EndOfWeek(DayOfWeek.Sunday) });
                    filter.Filters = filters;
                    break;

                // Month
                case enFilterOperatorType.ThisMonth:
                    filter.Logic = enFilterLogicType.And.ToString();
                    filters.Add(new FilterDTO { Operator = enFilterOperatorType.GreaterThanOrEqual.ToString(), Field = filter.Field, Value = DateTime.Now.StartOfMonth() });
                    filters.Add(new FilterDTO { Operator = enFilterOperatorType.LessThanOrEqual.ToString(), Field = filter.Field, Value = DateTime.Now.EndOfMonth() });
                    filter.Filters = filters;
                    break;
                case enFilterOperatorType.LastMonth:
                    filter.Logic = enFilterLogicType.And.ToString();
                    // AddMonths clamps to the target month's last day (a 31st can become a 30th or
                    // earlier), so the shifted date always lies in the intended month before
                    // StartOfMonth and EndOfMonth widen it.
                    filters.Add(new FilterDTO { Operator = enFilterOperatorType.GreaterThanOrEqual.ToString(), Field = filter.Field, Value = DateTime.Now.AddMonths(-1).StartOfMonth() });
                    filters.Add(new FilterDTO { Operator = enFilterOperatorType.LessThanOrEqual.ToString(), Field = filter.Field, Value = DateTime.Now.AddMonths(-1).EndOfMonth() });
                    filter.Filters = filters;
                    break;
                case enFilterOperatorType.NextMonth:
                    filter.Logic = enFilterLogicType.And.ToString();
                    filters.Add(new FilterDTO { Operator = enFilterOperatorType.GreaterThanOrEqual.ToString(), Field = filter.Field, Value = DateTime.Now.AddMonths(1).StartOfMonth() });
                    filters.Add(new FilterDTO { Operator = enFilterOperatorType.LessThanOrEqual.ToString(), Field = filter.Field, Value = DateTime.Now.AddMonths(1).EndOfMonth() });
                    filter.Filters = filters;
                    break;

                // Year
                case enFilterOperatorType.ThisYear:
                    filter.Logic = enFilterLogicType.And.ToString();
                    filters.Add(new FilterDTO { Operator = enFilterOperatorType.GreaterThanOrEqual.ToString(), Field = filter.Field, Value = DateTime.Now.StartOfYear() });
                    filters.Add(new FilterDTO { Operator = enFilterOperatorType.LessThanOrEqual.ToString(), Field = filter.Field, Value = DateTime.Now.EndOfYear() });
                    filter.Filters = filters;
                    break;
                case enFilterOperatorType.LastYear:
                    filter.Logic = enFilterLogicType.And.ToString();
                    // AddYears keeps the shifted date inside the target year, even from a leap
                    // day, before StartOfYear and EndOfYear widen it.
                    filters.Add(new FilterDTO { Operator = enFilterOperatorType.GreaterThanOrEqual.ToString(), Field = filter.Field, Value = DateTime.Now.AddYears(-1).StartOfYear() });
                    filters.Add(new FilterDTO { Operator = enFilterOperatorType.LessThanOrEqual.ToString(), Field = filter.Field, Value = DateTime.Now.AddYears(-1).EndOfYear() });
                    filter.Filters = filters;
                    break;
                case enFilterOperatorType.NextYear:
                    filter.Logic = enFilterLogicType.And.ToString();
                    filters.Add(new FilterDTO { Operator = enFilterOperatorType.GreaterThanOrEqual.ToString(), Field = filter.Field, Value = DateTime.Now.AddYears(1).StartOfYear() });
                    filters.Add(new FilterDTO { Operator = enFilterOperatorType.LessThanOrEqual.ToString(), Field = filter.Field, Value = DateTime.Now.AddYears(1).EndOfYear() });
                    filter.Filters = filters;
                    break;
                // Any other operator, including the plain comparisons, leaves the filter as an
                // unchanged leaf.
                default:
                    return filter;
            }

            // Value and Operator are cleared because the node is now a group: ToExpression sees
            // non-null Filters and reads only Logic and the two children.
            if (filters.Count > 0)
            {
                filter.Filters = filters;
                filter.Value = null;
                filter.Operator = null;
            }

            return filter;
        }

        /// <summary>
        /// Builds one comparison lambda for a leaf. Field must be a property of T, because
        /// Expression.Property, unlike the sort path's PropertyOrField, accepts no fields and
        /// throws ArgumentException when the name is not found.
        /// </summary>
        private Expression<Func<T, bool>> ToSingleExpression<T>(FilterDTO filter, out Exception silentException)
        {
            Expression<Func<T, bool>> predicate = null;
            silentException = null;

            if (filter == null)
                return predicate;

            var item = Expression.Parameter(typeof(T), "item");
            MemberExpression member = Expression.Property(item, filter.Field);

            // If the helper rejects the value, the predicate stays null and whatever the helper
            // left in silentException goes up to ToExpression, which drops this leaf from its
            // group.
            if (!ReflectionHelper.ValidateIfValueIsTypeSafe(member, filter.Value, ref silentException))
                return predicate;
 
            // Expression.Equal and the ordering factories throw InvalidOperationException when no
            // operator is defined for the two operand types, so the constant has to come back in a
            // type compatible with the member.
            ConstantExpression constant = ReflectionHelper.ResolveValueAsExpression(member, filter.Value);
            System.Linq.Expressions.BinaryExpression body = null;
            switch (filter.Operator.ToEnum<enFilterOperatorType>())
            {
                case enFilterOperatorType.EqualTo:
                    body = Expression.Equal(member, constant);
                    break;
                case enFilterOperatorType.DoesNotEqual:
                    body = Expression.NotEqual(member, constant);
                    break;
                case enFilterOperatorType.LessThanOrEqual:
                    body = Expression.LessThanOrEqual(member, constant);
                    break;
                case enFilterOperatorType.LessThan:
                    body = Expression.LessThan(member, constant);
                    break;
                case enFilterOperatorType.GreaterThanOrEqual:
                    body = Expression.GreaterThanOrEqual(member, constant);
                    break;
                case enFilterOperatorType.GreaterThan:
                    body = Expression.GreaterThan(member, constant);
                    break;
                // The string cases return straight away with a call to a one-parameter string
                // method on the member, so they need a string property; DoesNotContain reuses
                // Contains and wraps it in Not.
                case enFilterOperatorType.StartsWith:
                    {
                        MethodInfo method = typeof(string).GetMethod("StartsWith", new Type[] { typeof(string) });
                        return Expression.Lambda<Func<T, bool>>(Expression.Call(member, method, constant), item);
                    }
                case enFilterOperatorType.EndsWith:
                    {
                        MethodInfo method = typeof(string).GetMethod("EndsWith", new Type[] { typeof(string) });
                        return Expression.Lambda<Func<T, bool>>(Expression.Call(member, method, constant), item);
                    }
                case enFilterOperatorType.Contains:
                    {
                        MethodInfo method = typeof(string).GetMethod("Contains", new Type[] { typeof(string) });
                        return Expression.Lambda<Func<T, bool>>(Expression.Call(member, method, constant), item);
                    }
                case enFilterOperatorType.DoesNotContain:
                    {
                        MethodInfo method = typeof(string).GetMethod("Contains", new Type[] { typeof(string) });
                        return Expression.Lambda<Func<T, bool>>(Expression.Not(Expression.Call(member, method, constant)), item);
                    }
                // Operators not handled above fall back to equality.
                default:
                    body = Expression.Equal(member, constant);
                    break;
            };

            predicate = Expression.Lambda<Func<T, bool>>(body, item);
            return predicate;
        }
    }
}
