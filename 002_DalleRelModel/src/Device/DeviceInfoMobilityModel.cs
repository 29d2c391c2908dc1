/*
 * Device model for mobile synchronisation that carries a device status, together with plain data
 * classes. These hold job and leg references on a device, battery and connection status, the GPS
 * flag, and local storage size kept as text.
 */
namespace DalleRel.Model.Device
{
    public class DeviceInfoMobilityModel : MobilitySynchronisableModel
    {
        public DeviceInfoMobilityModel()
            : base(Synchronisation.SyncConstants.DefaultNumberOFSyncErrorsAllowed, false)
        {

        }

        public DeviceStatusDTO DeviceStatus { get; private set; }
    }

    public class JobList
    {
        public long JobID { get; set; }
        public int ItemNo { get; set; }
        public int LegNo { get; set; }
        public string PkID { get; set; }
        public string DeviceStatus { get; set; }
        public bool GroupDispatched { get; set; }
    }

    public class DeviceStatusDTO
    {
        public DeviceBatteryStatus BatteryStatus { get; set; }
        public DeviceConnectionStatus ConnectionStatus { get; set; }
        public bool GPSEnabled { get; set; }
        public string LocalStorageSize { get; set; }
    }

    public class DeviceConnectionStatus
    {
        public string ConnectionType { get; set; }
        public string IPAddress { get; set; }
    }

    public class DeviceBatteryStatus
    {
        /// <summary>
        /// An int with no range enforced here.
        /// </summary>
        public int Level { get; set; }
        public bool IsPluggedIn { get; set; }
    }
}
