namespace Dallerel.Model.Data.Config
{
    /// <summary>
    /// Looks up one setting by group and key.
    /// </summary>
    public interface IConfigRepository
    {
        ConfigRDTO Find(string group, string name);
    }
}
