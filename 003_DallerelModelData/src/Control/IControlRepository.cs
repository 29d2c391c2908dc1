/*
 * Declares one parameterless call that returns ControlDetailsRDTO.
 */
namespace Dallerel.Model.Data.Control
{
    public interface IControlRepository
    {
        ControlDetailsRDTO Get();
    }
}
