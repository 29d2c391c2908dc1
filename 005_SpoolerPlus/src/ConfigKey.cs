/*
 * Names the appSettings keys, which are looked up through ToString, so each member name must match
 * its key exactly. Also defines the three message kinds the UI handler tells apart.
 */
namespace SpoolerPlus
{
    public enum ConfigKey
    {
        // UI Prefs
        UIInfoRows,

        // Operational Prefs
        ConsumeButDontPrint,
        SavePayloads,
        ProcessFilesAfterXSeconds,
        PollingIntervalMilliseconds,

        // Connection Prefs
        ServiceBusHttpConnectivityMode,
        ServiceBusQueueName,
        ServiceBusQueueConnectionString,


        // Print Prefs
        PrinterName,
        PrintImageX,
        PrintImageY,
        PrintImageWidth,
        PrintImageHeight,
        PrintImageRotate,
    }

    public enum CrossThreadMessageType { Status, Info, Error }
}
