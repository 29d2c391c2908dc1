/*
 * Rewrites job and leg request fields in place before the request is resolved, then returns the
 * same request. For customers, Status filters become ExternalStatus at any nesting depth. In the
 * sort, LegRef expands into JobID, ItemNo and LegNo with its direction, and Status sorts by
 * StatusSeq for every caller.
 */
using Infrastructure.Exchange;
using Infrastructure.Helpers;
using Dallerel.Model.Public.Jobs;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace DalleRel.Model.Filter.JobPlusMain
{
    public class DataSourceConverter : DataSourceConverterBase
    {
        public DataSourceConverter()
            : base(null)
        {
        }

        /// <summary>
        /// Requires rootFilter.Filters to be non-null. Leaf filters, which have a Field, are
        /// renamed in place, and nested groups, which have Filters, are handled by recursion. The
        /// copied list holds the same objects, so reassigning Filters keeps the renames.
        /// </summary>
        protected void TransformDerivedFilterFields(FilterDTO rootFilter, bool isCustomer)
        {
            var adaptedFilters = rootFilter.Filters.ToList();
            foreach (var filter in rootFilter.Filters.ToList())
            {
                if (filter.Field != default(string))
                {
                    switch (filter.Field)
                    {
                        case "Status":
                            // Non-customers keep Status as is.
                            if (isCustomer)
                            {
                                filter.Field = "ExternalStatus";
                            }
                            break;
                    }
                }
                else if (filter.Filters != default(FilterDTO[]))
                    TransformDerivedFilterFields(filter, isCustomer);
            }

            rootFilter.Filters = adaptedFilters;
        }

        public FilteredRequestDTO TransformDerivedFields(FilteredRequestDTO requestToAdapt, bool isCustomer)
        {
            if (requestToAdapt.Filter != default(FilterDTO))
                TransformDerivedFilterFields(requestToAdapt.Filter, isCustomer);

            if (requestToAdapt.Sort != default(SortDTO[]))
            {
                var adaptedSort = requestToAdapt.Sort.ToList();
                // Loops over a copy so that adaptedSort can be changed during the loop.
                foreach (var sortItem in requestToAdapt.Sort.ToList())
                {
                    switch (sortItem.Field)
                    {
                        // A sort item with a null Field is left as is.
                        case default(string):
                            break;
                        // The three key fields are appended at the end rather than at LegRef's
                        // position. For example, [LegRef asc, Date desc] becomes [Date desc, JobID
                        // asc, ItemNo asc, LegNo asc].
                        case "LegRef":
                            adaptedSort.Remove(sortItem);
                            adaptedSort.Add(new SortDTO
                            {
                                Field = ReflectionHelper<LegFlatDTO>.GetPropertyName(l => l.JobID),
                                Dir = sortItem.Dir
                            });
                            adaptedSort.Add(new SortDTO
                            {
                                Field = ReflectionHelper<LegFlatDTO>.GetPropertyName(l => l.ItemNo),
                                Dir = sortItem.Dir
                            });
                            adaptedSort.Add(new SortDTO
                            {
                                Field = ReflectionHelper<LegFlatDTO>.GetPropertyName(l => l.LegNo),
                                Dir = sortItem.Dir
                            });
                            break;
                        case "Status":
                            // Renamed in place whatever isCustomer is.
                            sortItem.Field = "StatusSeq";
                            break;
                    }
                }
                requestToAdapt.Sort = adaptedSort;
            }

            return requestToAdapt;
        }
    }
}
