/*
 * Fixed texts for order, order line, stock, product, batch, location and storage checks.
 */
namespace DalleRel.Model {
    /// <summary>
    /// The fields are static but not readonly, so an assignment anywhere changes the text for the
    /// whole process.
    /// </summary>
    public struct WarningMsg {
        public static string None = string.Empty;
        public static string Order_is_required = "Order is required.";
        public static string OrderLine_is_required = "OrderLine is required.";
        public static string Stock_is_required = "Stock is required.";
        public static string Product_is_required = "Product is required.";
        public static string Product_Barcode_is_required = "Product Barcode is required.";
        public static string Batch_is_required = "Batch is required.";
        public static string Location_is_required = "Location is required.";
        public static string Order_does_not_exist = "Order does not exist.";
        public static string OrderLine_does_not_exist = "OrderLine does not exist.";
        public static string Product_does_not_exist = "Product does not exist.";
        public static string Batch_does_not_exist = "Batch does not exist.";
        public static string Location_does_not_exist = "Location does not exist.";
        public static string Storage_does_not_exist = "Storage does not exist.";
        /// <summary>
        /// Unlike the other texts, this one starts with an "ERROR:" prefix.
        /// </summary>
        public static string Order_already_completed = "ERROR: Order previously completed.";
        public static string Not_enough_product_in_the_storage = "Not enough product in the storage.";
        public static string Uncompleted_OrderLine_Exists = "This Order has an uncompleted OrderLine. Please either complete or discard that OrderLine.";
        public static string Empty_OrderLines = "This Order does not have any OrderLines added.";
        /// <summary>
        /// Ends with a colon and a space, leaving room for an amount to be appended.
        /// </summary>
        public static string Qty_exceeded = "Qty has exceeded the total required amount: ";
    }
}
