/*
 * Two single-letter account types; an unset value reads as S.
 */
namespace Infrastructure.AppSettings
{
	public enum enDBAccountType { S = 0, M = 1 };
}
