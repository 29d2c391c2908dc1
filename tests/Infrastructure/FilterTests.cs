/*
 * Checks how FilteredRequestDTO builds default filters from property expressions, and how a
 * FilteredResponseDTO is mapped to another element type while its Total and Aggregate are kept.
 * Parcel from the trace tests serves as the entity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.AppSettings;
using Infrastructure.Exchange;
using Infrastructure.ExtensionMethods;
using Xunit;

namespace Tests.Infrastructure
{
    public class FilterTests
    {
        [Fact]
        public void DefaultFiltersNestAndResponsesMapToDtos()
        {
            var request = new FilteredRequestDTO();
            request.AddDefaultFilter<Parcel, string>(p => p.Notes, "dry");
            // A value-range filter becomes a nested group of equality filters, one per value.
            request.AddDefaultFilterWithValueRange<Parcel, int>(p => p.Qty, new List<int> { 3, 7 });
            request.AddDefaultFilterWithValueRange<Parcel, int>(p => p.Qty, new List<int>());

            // The range was added after the notes filter but sits first, so a later default filter
            // is placed ahead of earlier ones.
            FilterDTO range = request.Filter.Filters.First(), notes = request.Filter.Filters.Last();
            // Defaults are joined with and; the values inside a range group are joined with or.
            Assert.Equal(enFilterLogicType.and, request.Filter.Logic.ToEnum<enFilterLogicType>());
            Assert.Equal(enFilterLogicType.or, range.Logic.ToEnum<enFilterLogicType>());
            Assert.Equal(new[] { "Qty eq 3", "Qty eq 7" }, range.Filters.Select(f => f.Field + " " + f.Operator.ToEnum<enFilterOperatorType>() + " " + f.Value));
            // A string default given without an operator becomes a contains filter.
            Assert.Equal(("Notes", enFilterOperatorType.contains, (object)"dry"), (notes.Field, notes.Operator.ToEnum<enFilterOperatorType>(), notes.Value));

            var response = new FilteredResponseDTO<Parcel> { Total = 12, Aggregate = "sum", Data = new List<Parcel> { new Parcel { Notes = "dry" }, new Parcel { Notes = "cold" } } };
            // ToDTOFrom maps each item through its ToDTOForFilteredResponse, which for Parcel is
            // its Notes.
            FilteredResponseDTO<string> dtos = response.ToDTOFrom<string, Parcel>();
            // Remap takes an explicit projection: 'dry' and 'cold' give lengths 3 and 4.
            FilteredResponseDTO<int> lengths = new FilteredResponseDTO<int>().Remap(response, p => p.Notes.Length);

            Assert.Equal((12, "sum", 12, "sum"), (dtos.Total, dtos.Aggregate, lengths.Total, lengths.Aggregate));
            Assert.Equal(new[] { "dry", "cold" }, dtos.Data);
            Assert.Equal(new[] { 3, 4 }, lengths.Data);
        }

        [Fact]
        public void AFilterFieldIsNamedThroughAConversionAndOnlyAMemberNamesOne()
        {
            var request = new FilteredRequestDTO();
            // Boxing p.Qty to object wraps the member in a conversion, and the field is still
            // named 'Qty'.
            request.AddDefaultFilter<Parcel, object>(p => p.Qty, 5, enFilterOperatorType.EqualTo);

            // A single default filter sits on the request's Filter itself, not in a nested list.
            Assert.Equal("Qty", request.Filter.Field);
            // An arithmetic body names no member, so it is refused with ArgumentException.
            Assert.Throws<ArgumentException>(() => request.AddDefaultFilter<Parcel, int>(p => p.Qty + 1, 5));
        }
    }
}
