/*
 * Declares one parameterless call that returns a long order number.
 */
namespace Dallerel.Model.Data.OrderNumber
{
    public interface IOrderNumberSeqRepository
    {
        long ReserveOrderNo();
    }
}
