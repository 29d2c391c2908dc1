/*
 * Fluent builder that maps property names on FromT to names on ToT and can hold one default sort
 * field on ToT. TryToMap renames one field, while HaveDefaultSortMapped and DefaultSortMapping let
 * the request resolver supply a sort when the request has none.
 */
using Infrastructure.Exchange;
using Infrastructure.Helpers;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace DalleRel.Model.Filter
{
    public class DataSourceRequestMapper<ToT, FromT> : ICanMap where ToT : class where FromT : class
    {
        /// <summary>
        /// A separate dictionary from _mappings; AddMaping and TryToMap use only _mappings.
        /// </summary>
        public IDictionary<string, string> Mappings { get; set; }
        private Dictionary<string, string> _mappings = new Dictionary<string, string>();
        private string _defaultSortMapping = string.Empty;
        /// <summary>
        /// An empty string means no default is set.
        /// </summary>
        public bool HaveDefaultSortMapped { get { return _defaultSortMapping != string.Empty; } }
        /// <summary>
        /// Always sorts descending on the stored field, and a new SortDTO is built on each read.
        /// </summary>
        public SortDTO DefaultSortMapping { get { return new SortDTO { Dir = enSortDirection.Descending.ToString(), Field = _defaultSortMapping }; } }

        public DataSourceRequestMapper<ToT, FromT> AddMaping<TValue>(Expression<Func<ToT, TValue>> toProp, Expression<Func<FromT, TValue>> fromProp)
        {
            // Keyed by the source property name, so a later mapping for the same name replaces the
            // earlier one.
            _mappings[ReflectionHelper<FromT>.GetPropertyName(fromProp)] = ReflectionHelper<ToT>.GetPropertyName(toProp);
            return this;
        }

        public DataSourceRequestMapper<ToT, FromT> AddDefaultSortMaping<TValue>(Expression<Func<ToT, TValue>> toProp)
        {
            _defaultSortMapping = ReflectionHelper<ToT>.GetPropertyName(toProp);
            return this;
        }

        /// <summary>
        /// A name with no mapping is returned unchanged, so "Status" stays "Status". A null name
        /// throws ArgumentNullException from the dictionary lookup.
        /// </summary>
        public string TryToMap(string propertyName)
        {
            var mappedProperyName = default(string);
            if (!_mappings.TryGetValue(propertyName, out mappedProperyName))
                return propertyName;

            return mappedProperyName;
        }
    }
}
