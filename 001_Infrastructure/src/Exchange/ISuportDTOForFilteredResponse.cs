/*
 * Lets a type convert itself to a DTO of T for filtered responses.
 */
namespace Infrastructure.Exchange
{
	public interface ISuportDTOForFilteredResponse<T>
	{
		T ToDTOForFilteredResponse();
	}
}
