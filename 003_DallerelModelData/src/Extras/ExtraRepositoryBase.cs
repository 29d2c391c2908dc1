namespace Dallerel.Model.Data.Extras
{
    /// <summary>
    /// Adds no members of its own; any IExtraRepository members must come from elsewhere.
    /// </summary>
    public class ExtraRepositoryBase : IExtraRepository
    {
    }
}
