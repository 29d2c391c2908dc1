/*
 * Read-only creation and update audit fields with required dates.
 */
using System;

namespace Infrastructure.Traceability
{
	public interface ITraceable
	{ 
		DateTime CreatedOn { get; }
		string CreatedBy { get; }
		DateTime LastUpdatedOn { get; }
		string LastUpdatedBy { get; }
	}
}
