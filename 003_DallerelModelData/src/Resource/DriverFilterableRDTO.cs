namespace Dallerel.Model.Data.Resource
{
    /// <summary>
    /// Driver row returned by FilterDrivers.
    /// </summary>
    public class DriverFilterableRDTO
    {
    }
}
