namespace Dallerel.Model.Public.Control
{
    /// <summary>
    /// The control record sent with the job details.
    /// </summary>
    public class ControlDetailsDTO
    {
    }
}
