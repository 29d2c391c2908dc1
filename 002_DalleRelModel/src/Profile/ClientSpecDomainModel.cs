/*
 * Pairs a URL with a ClientSpec text value.
 */
namespace DalleRel.Model.Profile
{
    public class ClientSpecDomainModel
    {
        public string Url { get; set; }
        public string ClientSpec { get; set; }
    }
}
