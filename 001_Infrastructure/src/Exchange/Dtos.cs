using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Infrastructure.Helpers;

namespace Infrastructure.Exchange
{
    /// <summary>
    /// One filter node: either a leaf (Field, Operator, Value) or a group (Logic over Filters); the
    /// constructors fill one shape and leave the other null.
    /// </summary>
    public class FilterDTO
    {
        /// <summary>
        /// param for empty construct
        /// </summary>
        public FilterDTO()
        { }

        /// <summary>
        /// construct for simple cases of clause
        /// </summary>
        /// <param name="field"></param>
        /// <param name="operatorType"></param>
        /// <param name="value"></param>
        public FilterDTO(string field, enFilterOperatorType operatorType, object value)
        {
            Field = field;
            // Operator and Logic hold the enum member name as text, so renaming an enum member
            // changes what is sent.
            Operator = operatorType.ToString();
            Value = value;
        }

        /// <summary>
        /// construct for complex clauses, ie. multiple options for single field, or more than a single filter and ...
        /// </summary>
        /// <param name="logic"></param>
        /// <param name="collection"></param>
        public FilterDTO(enFilterLogicType logic, IEnumerable<FilterDTO> collection)
        {
            Logic = logic.ToString();
            Filters = collection;
        }

        /// <summary>
        /// Field Name
        /// </summary>
        public string Field { get; set; }

        /// <summary>
        /// List of Complex Logic filters
        /// </summary>
        public IEnumerable<FilterDTO> Filters { get; set; }

        /// <summary>
        /// Operator to featrue of filter
        /// </summary>
        public string Logic { get; set; }

        /// <summary>
        /// Evaluation operator to device logic of filters
        /// </summary>
        public string Operator { get; set; }

        /// <summary>
        /// value to compare with at the db level
        /// </summary>
        public object Value { get; set; }
    }

    /// <summary>
    /// Paging, sorting and filtering request; Skip and Take default to zero when not set.
    /// </summary>
    public class FilteredRequestDTO
    {
        /// <summary>
        /// Empty construct
        /// </summary>
        public FilteredRequestDTO()
        {
        }

        /// <summary>
        /// used for converting sproc query context
        /// </summary>
        /// <param name="builder"></param>
        public FilteredRequestDTO(SP_ConBuilder builder)
        {
            // The query clauses are walked but nothing is copied, so Filter stays null after this
            // constructor; only the order clauses carry over.
            foreach (var f in builder.Query)
            {
            }
            // Sort order follows builder.Order, and a null Order throws here.
            var sort = new List<SortDTO>();
            foreach (var s in builder.Order)
            {
                sort.Add(new SortDTO() { Dir = s.direction, Field = s.column });
            }
            Sort = sort;
        }

        /// <summary>
        /// Logic for filter wrapper, ie. and/or
        /// </summary>
        public FilterDTO Filter { get; set; }

        /// <summary>
        /// Skip - for pagination iteration
        /// </summary>
        public int Skip { get; set; }

        /// <summary>
        /// group sorting
        /// </summary>
        public IEnumerable<SortDTO> Group { get; set; }

        /// <summary>
        /// Sorter
        /// </summary>
        public IEnumerable<SortDTO> Sort { get; set; }

        /// <summary>
        /// Take - for pagination iteration
        /// </summary>
        public int Take { get; set; }


        /// <summary>
        /// Single-value form; wraps the value in a one-item list so both paths share one rule set.
        /// </summary>
        public void AddDefaultFilter<T, Ttype> (Expression<Func<T, Ttype>> propertyPointer, Ttype filterValue, enFilterOperatorType opType = enFilterOperatorType.contains) where T : class
        {
            AddDefaultFilterWithValueRange(propertyPointer, new List<Ttype>() { filterValue },opType);
        }

        /// <summary>
        /// Adds a filter on the named property and ANDs it with any filter already set. Example:
        /// range {3, 7} gives (field eq 3 OR field eq 7); if Filter was already X it becomes (that
        /// OR group) AND X.
        /// </summary>
        public void AddDefaultFilterWithValueRange<T, Ttype>(Expression<Func<T, Ttype>> propertyPointer, List<Ttype> range, enFilterOperatorType opType = enFilterOperatorType.contains) where T:class
        {
            // An empty range adds nothing and leaves Filter as it was; a null range throws.
            if (range.Count < 1)
                return;
            FilterDTO filter = null;
            var field = ReflectionHelper<T>.GetPropertyName<Ttype>(propertyPointer);
            // With one value the caller's operator is used; with several, each is matched by eq
            // and the operator argument is ignored.
            if (range.Count == 1)
                filter = new FilterDTO(field, opType, range.First());
            else
            {
                var conditions = new List<FilterDTO>();
                for (var i = 0; i < range.Count; i++)
                    conditions.Add(new FilterDTO(field, enFilterOperatorType.eq, range[i]));
                filter = new FilterDTO(enFilterLogicType.or, conditions);
            }

            if (Filter == null)
                Filter = filter;
            else
            {
                // The new filter goes first and the existing one second; repeated calls nest
                // deeper and-groups rather than flattening them.
                Filter = new FilterDTO(enFilterLogicType.and, new List<FilterDTO>()
                        {
                            filter,
                            Filter
                        });
            }
        }
    }

    /// <summary>
    /// Untyped response; starts with Total 0 and an empty Data list so callers never see null Data
    /// by default.
    /// </summary>
    public class FilteredResponseDTO : IFilteredResponse
    {
        /// <summary>
        /// Default construct
        /// </summary>
        public FilteredResponseDTO()
        {
            Total = 0;
            Data = new List<string>();
        }

        /// <summary>
        /// Group summations
        /// </summary>
        public object Aggregate { get; set; }
        /// <summary>
        /// collection of data queried
        /// </summary>
        public System.Collections.IEnumerable Data { get; set; }
        /// <summary>
        /// total number of rows responding to query
        /// </summary>
        public int Total { get; set; }
    }

    /// <summary>
    /// Typed response; Data hides the base Data, and setting it sets the base Data too, so readers
    /// through the base type or IFilteredResponse see the same rows.
    /// </summary>
    public class FilteredResponseDTO<T> : FilteredResponseDTO, IFilteredResponse
    {
        /// <summary>
        /// default construct
        /// </summary>
        public FilteredResponseDTO() { }

        /// <summary>
        /// Copies Total and Aggregate only; Data is left null.
        /// </summary>
        public FilteredResponseDTO(FilteredResponseDTO olderResp)
        {
            this.Total = olderResp.Total;
            this.Aggregate = olderResp.Aggregate;
        }

        /// <summary>
        /// data list of type specified
        /// </summary>
        public new IEnumerable<T> Data { get { return _data; } set { _data = value; base.Data = value; } }
        private IEnumerable<T> _data;

        /// <summary>
        /// used for stong type to DTO mapping
        /// </summary>
        /// <typeparam name="To"></typeparam>
        /// <typeparam name="From"></typeparam>
        /// <returns></returns>
        public FilteredResponseDTO<To> ToDTOFrom<To, From>() where From : T, ISuportDTOForFilteredResponse<To>
        {
            var responseDTO = new FilteredResponseDTO<To>();

            responseDTO.Aggregate = this.Aggregate;
            responseDTO.Total = this.Total;
            // Data must actually be a List of From; any other sequence makes the cast yield null
            // and Select throws.
            responseDTO.Data = (this.Data as List<From>).Select(i => i.ToDTOForFilteredResponse()).ToList<To>();

            return responseDTO;
        }

        /// <summary>
        /// Fills this instance from another response and returns it for chaining.
        /// </summary>
        public FilteredResponseDTO<T> Remap<From>(FilteredResponseDTO<From> original, Func<From,T> mapper)
        {
            Aggregate = original.Aggregate;
            Total = original.Total;
            // As above, original.Data must be a List of From or this throws.
            Data = (original.Data as List<From>).Select(i=>mapper(i)).ToList();

            return this;
        }
    }

    /// <summary>
    /// Sortable feature of query
    /// </summary>
    public class SortDTO
    {
        /// <summary>
        /// Descending of Assending sort
        /// </summary>
        public string Dir { get; set; }

        /// <summary>
        /// field to sort on
        /// </summary>
        public string Field { get; set; }
    }

    /// <summary>
    /// sproc query context
    /// </summary>
    public class SP_ConBuilder
    {
        public string typeOF { get; set; }

        public List<SP_ConBuilderFilter> Query { get; set; }

        public List<SP_ConBuilderOrder> Order { get; set; }
    }

    /// <summary>
    /// filter clause of sproc query context
    /// </summary>
    public class SP_ConBuilderFilter
    {
        public string row { get; set; }

        public string matchType { get; set; }

        public object value { get; set; }

        public bool isValueColumn { get; set; }

        public string logic { get; set; }
    }

    /// <summary>
    /// order clause of sproc query context
    /// </summary>
    public class SP_ConBuilderOrder
    {
        public string direction { get; set; }

        public string column { get; set; }
    }


}
