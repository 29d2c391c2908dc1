/*
 * Groups a device's specs, status, jobs on the device and last recorded GPS position into one
 * view. All four properties can be set only from inside this class.
 */
using DalleRel.Model.Gps;
using System.Collections.Generic;

namespace DalleRel.Model.Device
{
    public class DeviceInfoDomainModel
    {

        public DeviceInfoDomainModel() { }

        public DeviceInfoDomainModel(DeviceInfoMobilityModel deviceInfoMM)
        {
        }

        public DeviceInfoDM DeviceSpecs { get; private set; }

        public DeviceStatusDTO DeviceStatus { get; private set; }

        public List<JobList> JobsOnDevice { get; private set; }

        public GPSPositionDomainModel LastRecordedLocation { get; private set; }
    }
}
