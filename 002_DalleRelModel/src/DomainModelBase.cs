/*
 * Base for persisted domain entities. It holds the audit fields and a database key, validates
 * itself through data-annotation attributes, and collects per-property change records. SaveChanges
 * hands those records to a change-log repository. Changes are recorded only once the entity has a
 * key. The list is replaced with a fresh one after each save, so each save writes only what was
 * recorded since the previous one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Infrastructure.Traceability;
using DalleRel.Model.API.Responses;
using Dallerel.Model.Data;

namespace DalleRel.Model {
    public abstract class DomainModelBase : ModelBase, ITraceable, ICanTraceChanges {
        
        /// <summary>
        /// Never assigned in this class, so a derived type must set it before SaveChanges runs,
        /// because that method resolves the change-log repository from it.
        /// </summary>
        protected IUnitOfWork _uow;
        public DateTime CreatedOn { get; set; }
        public string CreatedBy { get; set; }

        [AllowTraceableUpdate]
        public DateTime LastUpdatedOn { get; set; }

        [AllowTraceableUpdate]
        public string LastUpdatedBy { get; set; }

        /// <summary>
        /// The created pair is copied only for an entity with no key or with a blank creator, so an
        /// existing creation stamp is kept. The last-updated pair is always overwritten from the
        /// source.
        /// </summary>
        protected virtual void SetTrace(ITraceable datesOrigine) {
            if (!PkId.HasValue || string.IsNullOrWhiteSpace(CreatedBy)) {
                CreatedBy = datesOrigine.CreatedBy;
                CreatedOn = datesOrigine.CreatedOn;
            }

            LastUpdatedBy = datesOrigine.LastUpdatedBy;
            LastUpdatedOn = datesOrigine.LastUpdatedOn;
        }

        public long? PkId { get; set; }

        public virtual int EntityType { get { return 0; } }

        private List<ChangeTrace> _changesHistory;

        public DomainModelBase() {
            _changesHistory = new List<ChangeTrace>();
        }

        public IEnumerable<ChangeTrace> ChangesHistory {get { return _changesHistory; } }

        private void ClearHistory() {
            _changesHistory = new List<ChangeTrace>();
        }

        /// <summary>
        /// Extra items are copied into the validation context, where custom validators can read
        /// them. The errors are gathered into one Response carrying each message; with no errors
        /// the method returns Response.Good.
        /// </summary>
        protected Response ValidateState(Dictionary<object, object> additionalItems = null) {
            var items = new Dictionary<object, object>();
            
            if(additionalItems != null)
                additionalItems.ToList().ForEach(x => items.Add(x.Key, x.Value));

            var context = new ValidationContext(this, null, items); 
            var errors = new List<ValidationResult>();

            // Every property attribute runs here (required, length, range, pattern), since the
            // validateAllProperties argument is true.
            if (!Validator.TryValidateObject(this, context, errors, true)) {
                var response = new Response();
                foreach (var e in errors) {
                    response.AddError(e.ErrorMessage);
                }

                return response;
            }

            return Response.Good;
        }

        public void AddHistory(IEnumerable<ChangeTrace> externalHistory) {
            // Builds a new list from the merge result instead of adding to the current one.
            _changesHistory = new List<ChangeTrace>(TraceHelper.MergeHistory(ChangesHistory, externalHistory));
        }

        /// <summary>
        /// An entity without a key records nothing, because each ChangeTrace is built from
        /// PkId.Value.
        /// </summary>
        protected void AddHistory(string propName, string from, string to, string metadata = null) {
            if(PkId.HasValue)
                _changesHistory.Add(new ChangeTrace(PkId.Value, propName, EntityType, from, to, this, metadata));
        }

        public virtual void SaveChanges() {
            // When TraceHelper reports no change, nothing is written and the recorded history is
            // kept.
            if(!TraceHelper.CheckIfChanged(this))
                return;
            _uow.CreateDomainRepository<Dallerel.Model.Data.ChangeLog.IChangeLogRepository>().AddHistory(ChangesHistory);
            // Replacing the list rather than clearing it leaves the collection just passed to the
            // repository untouched.
            ClearHistory();
        }
    }
}
