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

	public enum enFilterLogicType
	{
		or,
		and
	}

	/// <summary>
	/// Default is 0, so an unset operator reads as Default rather than eq. The relative-date
	/// members need no operand value.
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
		nextyear
	}

	/// <summary>
	/// desc is 0, so an uninitialised direction means descending.
	/// </summary>
	public enum enSortDirection
		{
			desc,
			asc
		};
}
