// Stand-in for the WindowsAzure.ServiceBus client (Microsoft.ServiceBus): the connectivity setting
// that SpoolerPlus sets. The folder queue of this stand-in does not use the network, so the mode is
// only kept.
namespace Microsoft.ServiceBus
{
    public enum ConnectivityMode { AutoDetect, Tcp, Http }

    public class ConnectivitySettings
    {
        public ConnectivityMode Mode { get; set; }
    }

    public static class ServiceBusEnvironment
    {
        public static ConnectivitySettings SystemConnectivity { get; } = new ConnectivitySettings();
    }
}
