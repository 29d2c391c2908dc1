/*
 * A plain record of one device's details, with settable properties and no behaviour of its own.
 */
namespace Dallerel.Model.Data.DeviceInfo
{
    /// <summary>
    /// A stored device, found by Serial and Model.
    /// </summary>
    public class DeviceInfoRDTO
    {
        /// <summary>
        /// Nullable, so a device can be described here before it has a key.
        /// </summary>
        public long? PkId { get; set; }
        public string Name { get; set; }
        public string Shell { get; set; }
        public string Platform { get; set; }
        public string UUID { get; set; }
        public string Version { get; set; }
        public string Model { get; set; }
        public string Manufacturer { get; set; }
        public string Serial { get; set; }
    }
}
