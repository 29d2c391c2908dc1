/*
 * Builds a stored record of a printed job item label. The constructor picks a version, copies
 * identifying values from a JobItemLabelDM, serializes the label without its barcode, QR and data
 * matrix images into DataJson, and stamps a trace from the user context. SaveChanges runs the base
 * save and then inserts the record through the label repository, with ToRDTO turning the enums
 * into ints. LabelStrings only exposes a fixed message prefix.
 */
using System;
using Infrastructure.ExtensionMethods;
using Infrastructure.Helpers;
using Infrastructure.Traceability;
using DalleRel.Model._Base;
using DalleRel.Model.User;
using Dallerel.Model.Data;
using Dallerel.Model.Data.Base;
using Dallerel.Model.Data.Labels;


namespace DalleRel.Model.Label
{
	public class LabelRecordDM : DomainModelBase
	{
		public int Version { get; private set; }
        public int VersionGroup { get; private set; }
		public enLabelOutputFormat Format { get; private set; }
		public enDomaiModels ParentEntity { get; private set; }
		public string Reference { get; private set; }
		public string DataJson { get; private set; }
        public enLabelTemplateType LabelType { get; private set; }

        public LabelRecordDM(JobItemLabelDM labelToStoreAsARecord, enLabelOutputFormat format, enLabelTemplateType type, IUserContextDM context, IUnitOfWork uow)
		{
		    // The unit of work is stored first because the version lookup below and SaveChanges
		    // both go through it.
		    _uow = uow;
			//Label record Version will be OVERWITTEN, if the current print function is being used to LIVE PRINT a label .. in which case set the PrintVersion to 0
            if(labelToStoreAsARecord.PrintVersion==0)
            {
                // A PrintVersion of 0 asks the repository for a version for this leg reference
                // under the Job parent type; any other value, such as 3, is kept as given.
                Version = _uow.CreateDomainRepository<ILabelRepository>().GetNewVersion(labelToStoreAsARecord.SPInternalLegReference, (int)enDomaiModels.Job);
            }
            else
            {
                Version = labelToStoreAsARecord.PrintVersion;
            }
		    VersionGroup = labelToStoreAsARecord.JobSubItemsNumber;
		    LabelType = type;
			Format = format;
			ParentEntity = enDomaiModels.Job;
			Reference = labelToStoreAsARecord.SPInternalLegReference;
            // The image fields are cleared on the clone, not on labelToStoreAsARecord, so these
            // assignments leave the caller's object untouched.
            var jobLabelClone = labelToStoreAsARecord.Clone<JobItemLabelDM>();
            jobLabelClone.BarcodeSPInternalLegReference = null;  //<<Dont need to store barcode binary data
		    jobLabelClone.QRCode = null;
		    jobLabelClone.DataMatrix = null;
            DataJson = JsonHelper.SerializeObjectToJson(jobLabelClone);
			SetTrace(new Trace(context.ResolveIdentity()));
		}

        public LabelRecordRDTO ToRDTO()
		{
		    var rdto = new LabelRecordRDTO
		        {
		            PkId = PkId,
		            Version = Version,
                    VersionGroup = VersionGroup,
		            Format = (int) Format,
                    LabelType = (int) LabelType,
		            ParentEntity = (int) ParentEntity,
		            Reference = Reference,
		            DataJson = DataJson,
		        };
		    rdto.SetTrace(this);
		    return rdto;
		}

        public override void SaveChanges()
        {
            base.SaveChanges();
            if (PkId == null)
            {
                // The insert runs only while PkId is null; once AddAndSave has returned a key,
                // later SaveChanges calls only run the base save.
                PkId = _uow.CreateDomainRepository<ILabelRepository>().AddAndSave(ToRDTO());
            }
        }
        /// <summary>
        /// Marks this model as a LabelRecord, while ParentEntity above is always set to Job.
        /// </summary>
        public override int EntityType { get { return (int)enDomaiModels.LabelRecord; } }
	}

    public static class LabelStrings
    {
        public static string MessagePrefix { get { return "LabelPlus Quantities"; } }
    }
}
