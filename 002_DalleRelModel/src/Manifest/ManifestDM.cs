namespace DalleRel.Model.Manifest
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Dallerel.Model.Data.Leg;
    using Dallerel.Model.Data.Manifest;
    using DalleRel.Model.Job;
    using DalleRel.Model.API.Responses;
    using Infrastructure;

    /// <summary>
    /// Domain model for a manifest record. Cubic, weight and item totals are kept as sums over the
    /// legs assigned to it, and every change to a total is recorded in history.
    /// </summary>
    public class ManifestDM : DomainModelBase
    {
        /// <summary>
        /// Manifest data record
        /// </summary>
        private ManifestRDTO _data;

        /// <summary>
        /// List of legs that are assigned to manifest
        /// </summary>
        private List<LegRDTO> _assignedLegs;
        /// <summary>
        /// Loaded lazily on first use from the leg repository for this manifest's id. It needs PkId
        /// to have a value, so it cannot be used before the record exists.
        /// </summary>
        private List<LegRDTO> assignedLegs
        {
            get
            {
                if (_assignedLegs == null)
                {
                    _assignedLegs = _uow.CreateDomainRepository<ILegRepository>()
                      .FindaAllForManifest(this.PkId.Value);
                }

                return _assignedLegs;
            }
        }

        /// <summary>
        /// Special id that identifies manifest dm
        /// </summary>
        public override int EntityType
        {
            get { return (int)DalleRel.Model._Base.enDomaiModels.Manifest; }
        }

        /// <summary>
        /// Read only unique identifier value
        /// </summary>
        public long? PkId
        {
            get
            {
                //Resolve id from record if it is going to be saved
                if (_data != null) return _data.PkId;
                else return null;
            }
        }

        private void SetCubic(decimal? cubic, Infrastructure.Traceability.ITraceable trace, string process)
        {
            // Trace and history are written only when the value really changes, so recalculating
            // with the same sum leaves no history entry.
            if (_data.Cubic != cubic)
            {
                this.SetTrace(trace);
                AddHistory("Cubic", _data.Cubic.ToString(), cubic.ToString(), process);
                _data.Cubic = cubic;
            }
        }

        /// <summary>
        /// Same change-only rule as SetCubic, applied to weight.
        /// </summary>
        private void SetWeigth(decimal? wgt, Infrastructure.Traceability.ITraceable trace, string process)
        {
            if (_data.Weight != wgt)
            {
                this.SetTrace(trace);
                AddHistory("Weight", _data.Weight.ToString(), wgt.ToString(), process);
                _data.Weight = wgt;
            }
        }

        /// <summary>
        /// Same change-only rule as SetCubic, applied to item quantity.
        /// </summary>
        private void SetItems(decimal? itemsQty, Infrastructure.Traceability.ITraceable trace, string process)
        {
            if (_data.Items != itemsQty)
            {
                this.SetTrace(trace);
                AddHistory("Items", _data.Items.ToString(), itemsQty.ToString(), process);
                _data.Items = itemsQty;
            }
        }

        /// <summary>
        /// Resolves in manifest record values impact of leg that is assigned or unassigned.
        /// </summary>
        /// <param name="leg">Leg data model that is populated with all leg data</param>
        /// <returns>Good response once manifest values are recalculated</returns>
        private Response ResolveLegAssignment(LegRDTO leg, Infrastructure.Traceability.ITraceable trace, bool isUnnasign)
        {
            // Passed to every setter so that history entries show which process made the change.
            string process = "ResolveLegAssignment";

            //Add or remove leg to or from list
            if (isUnnasign && leg != null)
            {
                // Legs are matched by PkId, not by reference, because the incoming leg may be a
                // different instance from the one in the loaded list.
                LegRDTO matchingLeg = assignedLegs.Find(l => l.PkId == leg.PkId);

                if (matchingLeg != null)
                {
                    assignedLegs.Remove(matchingLeg);
                }
            }
            else
            {
                // The duplicate check keeps a reassigned leg from being counted twice. An unassign
                // call with a null leg lands in this branch, so the caller has to supply a leg.
                if (assignedLegs.Find(l => l.PkId == leg.PkId) == null)
                {
                    assignedLegs.Add(leg);
                }
            }

            //Recalculate cubic, weight, number of items based on each leg values
            SetCubic(assignedLegs.Select(l => l.Cubic).Sum(), trace, process);
            // Totals are always rebuilt from the full list rather than adjusted by the leg's
            // delta. For example, legs of 2.5 and 1.0 cubic give 3.5, and removing the second
            // gives 2.5.
            SetWeigth(assignedLegs.Select(l => l.Weight).Sum(), trace, process);
            SetItems(assignedLegs.Select(l => l.Qty).Sum(), trace, process);

            return Response.Good;
        }

       public override void SaveChanges()
        {
            IManifestRepository mftRepo = _uow.CreateDomainRepository<IManifestRepository>();

            // A manifest with no id is inserted and gets its new id back. An existing one is
            // updated only when the trace helper reports a change.
            if (!PkId.HasValue)
            {
                _data.PkId = mftRepo.AddAndSave(this._data);
            }
            else if (Infrastructure.Traceability.TraceHelper.CheckIfChanged(this))
            {
                mftRepo.Update(PkId.Value, this._data);
            }

            // The base save runs after the record is persisted, so it sees the final PkId.
            base.SaveChanges();
        }

        /// <summary>
        /// Constructor that implements loading of the manifest by id from registered
        /// unit of work instance. 
        /// This constructor is expected to be used only by mobility unit of work  
        /// </summary>
        /// <param name="id">Id of the manifest to be resolved</param>
        /// <param name="uow">Mobility unit of work instance</param>
        public ManifestDM(long id, Dallerel.Model.Data.IUnitOfWork uow)
        {
            _uow = uow;

            // The copy already tracked in the unit of work is preferred, so that several domain
            // models in one unit of work share and change the same record instance.
            ManifestRDTO tmpData = _uow.FindInState<ManifestRDTO>(m => m.PkId == id);

            if (tmpData == null)
            {
                this._data = uow.CreateDomainRepository<IManifestRepository>().Get(id);

                // A record loaded from the repository is registered in the unit of work so later
                // lookups for the same id find this instance.
                _uow.AddToState(this._data);
            }
            else
            {
                this._data = tmpData;
            }

            //This portion is needed to create domain model base
            base.PkId = this._data.PkId;
        }

        /// <summary>
        /// Handles LegAssignManifestHandler events where it will be related to manifest sends
        /// </summary>
        /// <param name="assignEvent">Event that contains information needed to process leg or unleg the manifest</param>
        private static void LegAssignManifestHandler(LegBaseDomainModel.LegAssignManifestEvent assignEvent)
        {
            // The leg is required because ResolveLegAssignment compares its PkId in both the
            // assign and unassign paths.
            if(assignEvent.Leg == null) 
                throw new InvalidOperationException("Leg value is expected as part of LegAssignManifestEvent event!");

            var mftDM = new ManifestDM(assignEvent.ManifestId,assignEvent.UOW);

            mftDM.ResolveLegAssignment(assignEvent.Leg, assignEvent.Trace, assignEvent.IsUnaassign);
            // Each event builds its own manifest model and saves it straight away, so the totals
            // are persisted per assignment.
            mftDM.SaveChanges();
        }
    }
}
