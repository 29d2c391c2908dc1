namespace DalleRel.Model.Inventory
{
    /// <summary>
    /// This is the business logic. The order lines need to have the following info in order to be transformed into the sql lines
    /// </summary>
    public enum OrderLineState
    {
        /// <summary>
        /// Numbers follow declaration order, so inserting a member shifts every later one. The
        /// default is InwardWaitingForProductInfo, not Unknown.
        /// </summary>
        InwardWaitingForProductInfo,
        InwardWaitingForBatchInfo,
        InwardWaitingForLocationAndOnholdInfo,
        InwardCompleted,
        OutwardWaitingForProductAndTotalQtyInfo,
        OutwardWaitingForBatchAndLocationAndQtyInfo,
        OutwardCompleted,
        Unknown,
    }
}
