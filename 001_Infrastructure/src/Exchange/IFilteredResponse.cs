using System;
using System.Collections;
using System.Collections.Generic;

namespace Infrastructure.Exchange
{
	/// <summary>
	/// Total is kept separate from Data so it can carry the full match count rather than the size
	/// of the returned page.
	/// </summary>
	public interface IFilteredResponse
	{
		int Total { get; set; }
		IEnumerable Data { get; set; }
		System.Object Aggregate { get; set; }
	}

	/// <summary>
	/// The capitalised names are aliases of the same values, so either spelling parses alike.
	/// </summary>
	public enum enFilterLogicType
	{
		or,
		and,

		Or = or,
		And = and
	}

	/// <summary>
	/// Default is 0, so an unset operator reads as Default rather than eq. The relative-date
	/// members need no operand value. The names after nextyear are aliases of the short ones
	/// (EqualTo is eq), so either spelling parses to the same value; ToString of such a value
	/// may give either name, so readers parse the text rather than compare it.
	/// </summary>
	public enum enFilterOperatorType
	{
		Default,
		eq,
		neq,
		lte,
		lt,
		gte,
		gt,
		startswith,
		contains,
		doesnotcontains,
		endswith,

		today,
		tomorrow,
		yesterday,

		thisweek,
		lastweek,
		nextweek,

		thismonth,
		lastmonth,
		nextmonth,

		thisyear,
		lastyear,
		nextyear,

		EqualTo = eq,
		DoesNotEqual = neq,
		LessThanOrEqual = lte,
		LessThan = lt,
		GreaterThanOrEqual = gte,
		GreaterThan = gt,
		StartsWith = startswith,
		Contains = contains,
		DoesNotContain = doesnotcontains,
		EndsWith = endswith,

		Today = today,
		Tomorrow = tomorrow,
		Yesterday = yesterday,

		ThisWeek = thisweek,
		LastWeek = lastweek,
		NextWeek = nextweek,

		ThisMonth = thismonth,
		LastMonth = lastmonth,
		NextMonth = nextmonth,

		ThisYear = thisyear,
		LastYear = lastyear,
		NextYear = nextyear
	}

	/// <summary>
	/// desc is 0, so an uninitialised direction means descending. Descending is an alias of desc.
	/// </summary>
	public enum enSortDirection
		{
			desc,
			asc,
			Descending = desc
		};
}
