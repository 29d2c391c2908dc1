namespace Dallerel.Model.Public.Customer
{
    /// <summary>
    /// A customer account by account code and name.
    /// </summary>
    public class CustomerDTO
    {
        public string Account { get; set; }
        public string Name { get; set; }
    }
}
