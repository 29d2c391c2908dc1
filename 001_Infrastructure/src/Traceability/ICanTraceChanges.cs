/*
 * Entities with an optional id and a numeric type that expose and accept batches of ChangeTrace
 * history records.
 */
using System.Collections.Generic;

namespace Infrastructure.Traceability
{
	public interface ICanTraceChanges 
	{ 
		long? PkId { get; }
		int EntityType { get; }
		IEnumerable<ChangeTrace> ChangesHistory { get; }

		void AddHistory(IEnumerable<ChangeTrace> changesTrace);
	}
}
