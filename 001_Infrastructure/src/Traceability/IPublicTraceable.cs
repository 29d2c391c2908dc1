/*
 * Settable creation and update audit fields with non-nullable dates, unlike the read-only
 * ITraceable.
 */
using System;

namespace Infrastructure.Traceability
{
	public interface IPublicTraceable
	{
		DateTime CreatedOn { get; set; }
		string CreatedBy { get; set; }
		DateTime LastUpdatedOn { get; set; }
		string LastUpdatedBy { get; set; }
	}
}
