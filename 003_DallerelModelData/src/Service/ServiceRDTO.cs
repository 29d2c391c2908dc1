namespace Dallerel.Model.Data.Service
{
    /// <summary>
    /// A service that extras are charged against, matched by Code.
    /// </summary>
    public class ServiceRDTO
    {
        public string Code { get; set; }
        public string Description { get; set; }
        public string Unit { get; set; }
        public bool IsActive { get; set; }
    }
}
