/*
 * Carries job fields for the mobility side as plain string properties. Its constructor hands the
 * base class the Job member of enDomaiModels, cast to int, together with false.
 */
using Infrastructure.Helpers;
using DalleRel.Model.Dispatch;
using DalleRel.Model.Signature;

namespace DalleRel.Model.Job
{
    public class JobMobilityModel : MobilitySynchronisableModel
    {
        public JobMobilityModel() : base((int)DalleRel.Model._Base.enDomaiModels.Job, false)
        {
        }

        public string CustRef { get; set; }
        public string Ref4 { get; set; }
        public string BookingRef { get; set; }
        public string ShipName { get; set; }
        public string ReleaseNo { get; set; }

        public string CustomImpNumber { get; set; }
        public string Account { get; set; }
        public string Attributes { get; set; }
        public string JobType { get; set; }

    }
}
