namespace Dallerel.Model.Data.Control
{
    /// <summary>
    /// The single control record.
    /// </summary>
    public class ControlDetailsRDTO
    {
    }
}
