/*
 * Quarters numbered 1 to 4; an unset value, 0, names none.
 */
namespace Infrastructure.Helpers
{
	public enum Quarter
	{
		First = 1,
		Second = 2,
		Third = 3,
		Fourth = 4
	};
}
