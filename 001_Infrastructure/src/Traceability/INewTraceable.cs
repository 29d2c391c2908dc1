/*
 * Read-only booking and update audit fields; both dates are nullable, unlike ITraceable.
 */
using System;

namespace Infrastructure.Traceability
{
	public interface INewTraceable
	{
		DateTime? BookedOn { get; }
		string BookedBy { get; }
		DateTime? LastUpdatedOn { get; }
		string LastUpdatedBy { get; }
	}
}
