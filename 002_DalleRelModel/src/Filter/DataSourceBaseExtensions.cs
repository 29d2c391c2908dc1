/*
 * Applies a FilteredRequestDTO to a query and returns one page plus the total match count. Every
 * public overload funnels into _resovleRequest, which replaces the query and also rewrites the
 * request's Filter and Sort. The order is: inject a default sort when a mapper is given, filter,
 * place group fields ahead of sort fields, order, count, then skip and take. Overloads that take a
 * domain constructor run the query first and then build each domain object in memory.
 */
using Infrastructure.Exchange;
using Infrastructure.ExtensionMethods;
using Infrastructure.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace DalleRel.Model.Filter
{
    public static class DataSourceBaseExtensions
    {
        /// <summary>
        /// Passes no mapper, so no default sort is injected; an unsorted request is paged in the
        /// provider's own order.
        /// </summary>
        public static FilteredResponseDTO<T> ToDataSourceResponse<T>(this IQueryable<T> query, FilteredRequestDTO request)
          where T : class
        {
            return _toDataSourceResponse(query, request);
        }

        public static FilteredResponseDTO<DomainT> ToDataSourceResponse<DbT, DomainT>(this IQueryable<DbT> query, FilteredRequestDTO request, Func<DbT, DomainT> domainConstructor, DataSourceRequestMapper<DbT, DomainT> mapper)
            where DbT : class
            where DomainT : class
        {
            return _toDataSourceResponse(query, domainConstructor, request, mapper);
        }

        public static FilteredResponseDTO<T> ToDataSourceResponse<T>(this IOrderedEnumerable<T> query, FilteredRequestDTO request)
          where T : class
        {
            return _toDataSourceResponse(query.AsQueryable(), request);
        }

        public static FilteredResponseDTO<DomainT> ToDataSourceResponse<DbT, DomainT>(this IOrderedEnumerable<DbT> query, FilteredRequestDTO request, Func<DbT, DomainT> domainConstructor, DataSourceRequestMapper<DbT, DomainT> mapper)
          where DbT : class
          where DomainT : class
        {
            return _toDataSourceResponse(query.AsQueryable(), domainConstructor, request, mapper);
        }

        /// <summary>
        /// Descending when sort.Dir matches enSortDirection.Descending; any other direction sorts
        /// ascending.
        /// </summary>
        public static IOrderedQueryable<T> OrderBy<T>(this IQueryable<T> query, SortDTO sort)
        {
            if (sort.Dir.IsEqualTo(enSortDirection.Descending))
                return Order(query, sort.Field, "OrderByDescending");
            else
                return Order(query, sort.Field, "OrderBy");
        }

        public static IOrderedQueryable<T> ThenBy<T>(this IOrderedQueryable<T> query, SortDTO sort)
        {
            if (sort.Dir.IsEqualTo(enSortDirection.Descending))
                return Order(query, sort.Field, "ThenByDescending");
            else
                return Order(query, sort.Field, "ThenBy");
        }

        /// <summary>
        /// Builds e =&gt; e.&lt;propName&gt; and a call to Queryable.&lt;method&gt;&lt;T,
        /// propertyType&gt;. For example, "JobID" (long) with "OrderBy" becomes
        /// Queryable.OrderBy&lt;T,long&gt;(query, e =&gt; e.JobID). An unknown propName makes
        /// Expression.PropertyOrField throw ArgumentException.
        /// </summary>
        private static IOrderedQueryable<T> Order<T>(IQueryable<T> query, string propName, string method)
        {
            var paramExpression = Expression.Parameter(typeof(T), "e");
            var propertyExpression = Expression.PropertyOrField(paramExpression, propName);
            var orderByCall = Expression.Call(typeof(Queryable), method, new Type[] { typeof(T), propertyExpression.Type },
                                                query.Expression, Expression.Lambda(propertyExpression, paramExpression));
            return (IOrderedQueryable<T>)query.Provider.CreateQuery(orderByCall);
        }

        private static FilteredResponseDTO<DomainT> _toDataSourceResponse<DbT, DomainT>(IQueryable<DbT> query, Func<DbT, DomainT> domainConstructor, FilteredRequestDTO request, ICanMap mapper = default(ICanMap))
        {
            var result = new FilteredResponseDTO<DomainT>();
            _resovleRequest(ref query, request, result, mapper);

            // ToList runs the query first, so domainConstructor runs in memory on each row and is
            // never translated by the provider.
            result.Data = query
                .ToList()
                .Select(dbt => domainConstructor(dbt))
                .ToList();

            return result;
        }

        private static FilteredResponseDTO<T> _toDataSourceResponse<T>(IQueryable<T> query, FilteredRequestDTO request, ICanMap mapper = default(ICanMap))
        {
            var result = new FilteredResponseDTO<T>();
            _resovleRequest(ref query, request, result, mapper);
            result.Data = query
                .ToList();
            return result;
        }

        private static void _resovleRequest<T>(ref IQueryable<T> query, FilteredRequestDTO request, IFilteredResponse instance, ICanMap mapper = default(ICanMap))
        {
            // The converter is created with the mapper, which may be null.
            var dsConverter = new DataSourceConverterBase(mapper);

            // Skip needs a defined order. With a mapper and no sort, the mapper's default sort is
            // written into request.Sort, which the caller also sees; a mapper without a default
            // throws.
            if (mapper != null)
            {
                if (request.Sort == default(SortDTO[]) || request.Sort.Count() == 0)
                {
                    if (!mapper.HaveDefaultSortMapped)
                        throw new Exception("Cannot apply skip without order by provided!");

                    request.Sort = new List<SortDTO> { mapper.DefaultSortMapping };
                }
            }
            if (request.Filter != default(FilterDTO))
            {
                // The standardised filter is written back to the request. A null expression leaves
                // the query unfiltered.
                request.Filter = dsConverter.StandardiseFilter(request.Filter);
                var exceptions = new List<Exception>();
                var filterToApply = dsConverter.ToExpression<T>(request.Filter, out exceptions);
                if (filterToApply != default(Expression<Func<T, bool>>))
                    query = query.Where(filterToApply);
            }

            // Group fields come first so they become the primary ordering; Union drops entries
            // equal under SortDTO's equality. For example, Group [Customer] and Sort [Date desc]
            // give Customer, then Date desc.
            if (request.Group != default(SortDTO[]))
            {
                if (request.Sort != default(SortDTO[]))
                    request.Sort = request.Group.Union(request.Sort);
                else
                    request.Sort = request.Group;
            }

            if (request.Sort != default(SortDTO[]))
            {
                IOrderedQueryable<T> orderedQuery = null;
                var curSort = default(SortDTO);
                var sortItems = request.Sort.ToArray();
                // The first item uses OrderBy and the rest use ThenBy, each standardised first. An
                // empty list leaves orderedQuery null, so the query keeps its order.
                for (var i = 0; i < sortItems.Length; i++)
                {
                    curSort = dsConverter.StandardiseSort(sortItems[i]);
                    if (i == 0)
                        orderedQuery = query.OrderBy(curSort);
                    else
                        orderedQuery = orderedQuery.ThenBy(curSort);
                }
                query = orderedQuery ?? query;
            }

            // Counted after filtering but before paging, so Total is the full match count. For
            // example, with 250 matches, Skip 50 and Take 20, Total is 250 and rows 51 to 70 are
            // returned.
            instance.Total = query.Count();
            query = query
                .Skip(request.Skip);

            // A Take of 0 or less means no limit; a Skip of 0 changes nothing.
            if (request.Take > 0)
                query = query.Take(request.Take);
        }
    }
}
