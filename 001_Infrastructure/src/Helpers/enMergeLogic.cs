/*
 * Ways to combine conditions; an unset value reads as And, not AndAlso.
 */
namespace Infrastructure.Helpers
{
	public enum enMergeLogic { And = 0, AndAlso = 1, Or = 2 };
}
