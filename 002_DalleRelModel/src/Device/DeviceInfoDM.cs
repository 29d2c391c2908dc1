/*
 * Describes a client device, built either from an incoming DTO with lowercase fields or from a
 * stored RDTO. ValidateWithServer links the instance to a stored device. A browser, meaning a
 * shell that is not Cordova, gets PkId 0 and never touches the repository. An unknown app device
 * is validated and added. A known device takes its stored PkId, matched on Serial plus Model.
 */
using DalleRel.Model.API.Responses;
using Dallerel.Model.Data.DeviceInfo;
using Dallerel.Model.Public.DeviceInfo;
using DalleRel.Model.User;
using System;

namespace DalleRel.Model.Device
{
    public class DeviceInfoDM : DomainModelBase
    {
        /// <summary>
        /// Kept separately from the base PkId, which is the value the server lookup assigns.
        /// </summary>
        public long Id { get; set; }
        public string Name { get; set; }
        public string Shell { get; set; }
        public string Platform { get; set; }
        public string UUID { get; set; }
        public string Version { get; set; }
        public string Serial { get; set; }
        public string Model { get; set; }
        public string Manufacturer { get; set; }

        public DeviceInfoDM(DeviceInfoDTO mobilityDevice)
        {
            this.Name = mobilityDevice.name;
            // The DTO's cordova field becomes Shell, which IsBrowser tests.
            this.Shell = mobilityDevice.cordova;
            this.Platform = mobilityDevice.platform;
            this.UUID = mobilityDevice.uuid;
            this.Version = mobilityDevice.version;
            this.Model = mobilityDevice.model;
            this.Manufacturer = mobilityDevice.manufacturer;
            this.Serial = mobilityDevice.serial;
        }

        public DeviceInfoDM(DeviceInfoRDTO mobilityDevice)
        {
            this.Name = mobilityDevice.Name;
            this.Shell = mobilityDevice.Shell;
            this.Platform = mobilityDevice.Platform;
            this.UUID = mobilityDevice.UUID;
            this.Version = mobilityDevice.Version;
            this.Model = mobilityDevice.Model;
            this.Manufacturer = mobilityDevice.Manufacturer;
            this.Serial = mobilityDevice.Serial;
        }

        private bool IsBrowser()
        {
            // The comparison ignores case under the current culture. A Shell of "cordova" counts
            // as an app, while null, "" or any other value counts as a browser.
            return string.IsNullOrWhiteSpace(this.Shell) || !this.Shell.Equals("Cordova", StringComparison.CurrentCultureIgnoreCase);
        }

        private void ValidateWithServer(IDeviceInfoRepository repo, IUserContextDM uContext)
        {
            if (IsBrowser())
            {
                this.PkId = 0;
                return;
            }

            // The match uses Serial and Model only; UUID, Version and the other fields play no
            // part. A default (null) result means no stored device matched.
            var deviceFound = repo.Find(di => di.Serial == this.Serial && di.Model == this.Model);
            if (deviceFound == default(DeviceInfoRDTO))
            {
                // Unlike the other models, a validation failure here throws an
                // InvalidOperationException that carries the response message, rather than
                // returning the response.
                var validateResponse = ValidateState();
                if (validateResponse.NotOK)
                    throw new InvalidOperationException(validateResponse.Message);

                repo.Add(this.ToRDTO());
                return;
            }

            this.PkId = deviceFound.PkId;
        }

        /// <summary>
        /// Copies the eight descriptive fields. Neither Id nor PkId is carried over.
        /// </summary>
        private DeviceInfoRDTO ToRDTO()
        {
            return new DeviceInfoRDTO
            {
                Name = this.Name,
                Shell = this.Shell,
                Platform = this.Platform,
                UUID = this.UUID,
                Version = this.Version,
                Model = this.Model,
                Manufacturer = this.Manufacturer,
                Serial = this.Serial
            };
        }
    }
}
