namespace Dallerel.Model.Data.Customer
{
    /// <summary>
    /// A customer account; stores are accounts flagged IsStore under a parent account.
    /// </summary>
    public class CustomerRDTO
    {
        public string Account { get; set; }
        public string Name { get; set; }
        public string Prefix { get; set; }
        public string ParentAccount { get; set; }
        public bool IsStore { get; set; }
    }
}
