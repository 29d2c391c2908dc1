/*
 * Builds the status lookup that syncs from server to device with integer ids, filled from a
 * StatusRDTO record. The record constructor copies name, sequence, type, action verb, supported
 * roles and the signature and survey flags, then derives Stage from the record's attributes,
 * copies trace details and finally marks the model as synced with the server.
 */
namespace DalleRel.Model.Lookup
{
    using Infrastructure.Mobility.Enums;
    using Infrastructure.Mobility.Models;
    using Dallerel.Model.Data.Status;
    using System;
    using System.Linq;

    [MobilityModel("Status", MobleSyncDirections.ToDevice, ModelUidType.Integer)]
    public class StatusMM : MobilitySynchronisableModel
    {
        public string Status { get; set; }

        public int Seq { get; set; }

        public string Stage { get; set; }

        public bool SignatureRequired { get; set; }

        public bool SurveyRequired { get; set; }

        public string Enum { get; set; }

        public string DisplayName { get; set; }

        public string SupportedUserRoles { get; set; }

        /// <summary>
        /// Compares attribute values case-insensitively against Prepare, Start, DriverWait and Done
        /// in that order, so a record carrying several of them takes the first group found; for
        /// example attributes Start and Done give Stage Start.
        /// </summary>
        private void SetStatusMobilityStage(StatusRDTO s)
        {
            if (s.Attributes.Where(sa => sa.Value.ToString().ToUpper() == enMobilityStatusGroup.Prepare.ToString().ToUpper())
                .ToList().Count > 0)
            {
                this.Stage = enMobilityStatusGroup.Prepare.ToString();
            }
            else if (s.Attributes.Where(sa => sa.Value.ToString().ToUpper() == enMobilityStatusGroup.Start.ToString().ToUpper())
                .ToList().Count > 0)
            {
                this.Stage = enMobilityStatusGroup.Start.ToString();
            }
            else if (s.Attributes.Where(sa => sa.Value.ToString().ToUpper() == enMobilityStatusGroup.DriverWait.ToString().ToUpper())
                .ToList().Count > 0)
            {
                this.Stage = enMobilityStatusGroup.DriverWait.ToString();
            }
            else if (s.Attributes.Where(sa => sa.Value.ToString().ToUpper() == enMobilityStatusGroup.Done.ToString().ToUpper())
                .ToList().Count > 0)
            {
                // A Done attribute calls RemoveFromClient and then stores the stage as Other.
                this.RemoveFromClient();
                this.Stage = enMobilityStatusGroup.Other.ToString();
            }
            else this.Stage = enMobilityStatusGroup.Other.ToString();
        }

        public StatusMM() : base((int)Infrastructure.AppSettings.enApp.MobilePlus) { }

        public StatusMM(StatusRDTO s)
            : base((int)Infrastructure.AppSettings.enApp.MobilePlus)
        {
            this.PkID = s.PkId;
            this.Status = s.Name;
            this.Seq = s.Sequence;
            this.Enum = s.Type.ToString();
            this.DisplayName = s.ActionVerb;
            this.SupportedUserRoles = s.MobilitySupportedRoles;
            this.SignatureRequired = s.IsSignatureReqd;
            this.SurveyRequired = s.IsSurveyReqd;
            this.SetStatusMobilityStage(s);
            this.SetTrace(s);
            this.MarkAsSyncedWithServer();
        }
    }
}
