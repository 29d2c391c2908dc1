/*
 * Base for records synchronised with mobile clients. It carries the client-side identity (id,
 * TransactionID), the server key, audit stamps kept as mobility date strings, and an error state
 * that decides whether a failed sync is retried or cancelled. Every error path goes through
 * ProcessError, which stores the latest message and compares ErrorsCount with the allowed limit.
 * Under the limit it builds a SyncUpdateException and pushes LastUpdatedOn ahead; at the limit it
 * builds a SyncCancelException, stamps LastSyncedOn and may mark the record disposable. The Add
 * methods only record the outcome, the Throw methods also raise it, and MarkAsSyncedWithServer
 * clears the error state.
 */
using System;
using Infrastructure.Helpers;
using Infrastructure.Traceability;
using Dallerel.Model.Public.Mobility;
using DalleRel.Model.Exceptions;

namespace DalleRel.Model {
    public abstract class MobilitySynchronisableModel {
        
        public static class ErrorMsg {
            /// <summary>
            /// Builds the text with the given reference in square brackets at the end.
            /// </summary>
            public static string FailedOnFirstStageSyncConfirmationResponceMsg(string reference) => "Lost connection while responding back to a remote source; During the first synchronisation stage for ["+ reference + "]";
        }

        /// <summary>
        /// JsonProperty lets Newtonsoft.Json fill these private-setter properties when a payload is
        /// deserialized.
        /// </summary>
        [Newtonsoft.Json.JsonProperty()]
        public string ErrorsList { get; private set; } = "" ;

        [Newtonsoft.Json.JsonProperty()]
        public int? ErrorsCount { get; private set; } = 0;

        [Newtonsoft.Json.JsonProperty()]
        public enRecordSource CreatedSource { get; protected set; } = enRecordSource.WebAPI;

        /// <summary>
        /// With the default of 5 allowed, an error is a retry while ErrorsCount is below 5, so
        /// five retries happen before a cancel; 0 makes every error fatal.
        /// </summary>
        public MobilitySynchronisableModel(short defaultNumberOfErrorsAllowed = Synchronisation.SyncConstants.DefaultNumberOFSyncErrorsAllowed, bool mustBeDisposedOnFatalError = false) {
            _defaultErrorsNumber = defaultNumberOfErrorsAllowed;
            _mustBeDisposedOnFatalError = mustBeDisposedOnFatalError;
        }
        

        #region attributes
        [Newtonsoft.Json.JsonProperty()]
        public long id {get; private set; }

        public long? PkID { get; set; }
        /// <summary>
        /// With DefaultValueHandling.Ignore, a null TransactionID is left out of the serialized
        /// JSON.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(DefaultValueHandling = Newtonsoft.Json.DefaultValueHandling.Ignore)]
        /// <summary>
        /// Transaction ID should be created on clinet.
        /// but on server if the client could not manage not to send that value, then this value must be created at server.
        /// </summary>
        public string TransactionID { get; protected set; }

        [Newtonsoft.Json.JsonProperty()]
        public enMobilityUserAction CreatedProcess { get; protected set; }
        public string CreatedBy { get; set; }
        public string CreatedOn { get; set; }
        public string LastSyncedOn { get; set; }
        public string LastUpdatedOn { get; set; }
        public string LastUpdatedBy { get; set; }
        public bool IsDisposable { get; private set; }
        #endregion attributes
        #region methods
        /// <summary>
        /// MemberwiseClone copies fields one by one, so the copy shares reference-typed state such
        /// as the last recorded exception.
        /// </summary>
        public MobilitySynchronisableModel ShallowCopy() {
            return (MobilitySynchronisableModel) MemberwiseClone();
        }

        public void MarkAsSyncedWithServer() {
            ResetErrors();
            CreatedSource = enRecordSource.WebAPI;
            LastSyncedOn = MobilityHelpers.ToMobilitySystemDateString(DateTime.Now);
        }

        public virtual void ClearClientReferences() {
            // Each call assigns a fresh GUID, so the value differs from any sent before.
            TransactionID = Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Zeroing id and blanking TransactionID drops both client-side identifiers.
        /// </summary>
        public virtual void ForceClientToReCreate() {
            id = 0;
            TransactionID = string.Empty;
        }

        /// <summary>
        /// The cast goes through object so any T compiles. A T that this instance is not throws
        /// InvalidCastException before the predicate runs.
        /// </summary>
        protected virtual void RemoveFromClient<T>(Func<T, bool> shouldRemove) {
            if (shouldRemove((T)(object) this)) {
                RemoveFromClient();
            }
        }

        public void RemoveFromClient(){
            IsDisposable = true;
        }
        #endregion methods
        #region helpers
        /// <summary>
        /// JsonIgnore keeps this computed flag out of the payload. It is false only once
        /// LastSyncedOn is set and a non-zero server key exists.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore()]
        public bool IsFirstSync => string.IsNullOrWhiteSpace(LastSyncedOn) || !PkID.HasValue || PkID.Value == 0;
        #endregion helpers
        #region JSON 
        public string ToJSON() {
            return JsonHelper.SerializeObjectToJson(this);
        }
        #endregion JSON
        /// <summary>
        /// Only a positive server key counts; null, zero and negative keys return false.
        /// </summary>
        public bool HasDomainId() {
            if (PkID == null || PkID <= 0)
                return false;
            
            return true;
        }
        #region Error Handling
        #region CONSTANTS
        private short _defaultErrorsNumber { get; set; }
        private bool _mustBeDisposedOnFatalError { get; set; }
        #endregion CONSTANTS
        private System.Exception _lastExeption { get; set; }
        private void ResetErrors() {
            ErrorsCount = 0;
            ErrorsList = string.Empty;
            _lastExeption = null;
        }
        private bool CanDoMoreErrors(short? numberOfErrorsAllowed) {

            numberOfErrorsAllowed = numberOfErrorsAllowed ?? _defaultErrorsNumber;
            // A null count is set to 0 so the comparison below and the increment in ProcessError
            // have a value to work on.
            ErrorsCount = ErrorsCount == null ? 0 : ErrorsCount;

            // A limit of 0 always cancels; otherwise the check runs before the increment, so
            // ErrorsCount reaches the limit at most.
            if (ErrorsCount < numberOfErrorsAllowed && numberOfErrorsAllowed != 0)
                return true;

            return false;
        }
        /// <summary>
        /// Trace with a limit of 2: the first two calls move ErrorsCount from 0 to 1 to 2 and yield
        /// SyncUpdateException. The third finds 2 not below 2 and yields SyncCancelException,
        /// leaving the count at 2.
        /// </summary>
        private void ProcessError(string errorrMessage, short? numberOfErrorsAllowed = null, bool throwExeption = true, Exception innerException = null ) {
            
            // ErrorsList holds only the latest message: the explicit text, else the inner
            // exception's message, else the default synchronisation message.
            if(!string.IsNullOrWhiteSpace(errorrMessage))
                ErrorsList = errorrMessage;
            else if(innerException != null)
                ErrorsList = innerException.Message;
            else
                ErrorsList = Synchronisation.SyncConstants.Messages.DefaultSynchronisationMessage;

            if (CanDoMoreErrors(numberOfErrorsAllowed)){
                ErrorsCount = ErrorsCount + 1;
                // Each retryable error sets LastUpdatedOn three minutes after the current local
                // time.
                LastUpdatedOn = MobilityHelpers.ToMobilitySystemDateString(DateTime.Now.AddMinutes(3));
                if (innerException == null)
                    _lastExeption = new SyncUpdateException(ErrorsList, this);
                else 
                    _lastExeption = new SyncUpdateException(ErrorsList, innerException, this);
            }
            else{
                if(_mustBeDisposedOnFatalError)
                    IsDisposable = true;
                    
                LastSyncedOn = MobilityHelpers.ToMobilitySystemDateString(DateTime.Now);

                if(innerException == null)
                    _lastExeption = new SyncCancelException(ErrorsList, this);
                else
                    _lastExeption = new SyncCancelException(ErrorsList, innerException, this);
            }
            
            // When not thrown, the exception stays in _lastExeption, which ResolveUnknownException
            // returns.
            if(throwExeption)
                throw _lastExeption;

        }

        
        /// <summary>
        /// The empty message falls through to the default synchronisation message, and the limit of
        /// 0 makes the error a cancel.
        /// </summary>
        public void AddFatalError() {
            AddFatalError(string.Empty);   
        }
        public void AddFatalError(System.Exception exception) {
            ProcessError(string.Empty, 0, false, exception); 
        }

        public void AddFatalError(string errorrMessage, Exception innerException = null) {
            AddError(errorrMessage, 0, innerException);
        }

        public void AddError(string errorrMessage, short? numberOfErrorsAllowed = null, Exception innerException = null ) {
            ProcessError(errorrMessage, numberOfErrorsAllowed, false, innerException);
        }
        
        /// <summary>
        /// Uses the default limit and throws, so it raises SyncUpdateException while retries remain
        /// and SyncCancelException after that.
        /// </summary>
        public void ThrowError(string errorrMessage) {
            ProcessError(errorrMessage);
        }
   
        public void ThrowFatalError(string errorrMessage, Exception innerException = null ) {
            ProcessError(errorrMessage, 0, true, innerException);
        }

        /// <summary>
        /// Checks if the exception was thrown by this class while processing.
        /// </summary>
        public bool IsMobilityException(System.Exception ex){
            if(ex is SyncCancelException || ex is SyncUpdateException)
                return true;
            return false;
        }

        /// <summary>
        /// A foreign exception is recorded as fatal, and the resulting SyncCancelException is
        /// returned in its place. Exceptions already of the two sync types pass through unchanged,
        /// and if recording fails the original is returned.
        /// </summary>
        public Exception ResolveUnknownException(Exception ex) {
            try {
                if (!IsMobilityException(ex)) {
                    AddFatalError(ex);
                    return _lastExeption;
                }

                return ex;
            }
            catch (Exception) {
                return ex;
            }
        }
        #endregion
        #region Traceablity
        public ITraceable ToTraceable() {
            // Parses the stored date strings back into DateTime values; SetTrace below does the
            // reverse.
            return new Trace(CreatedBy, CreatedOn.FromMobilitySystemDateString(), LastUpdatedBy, LastUpdatedOn.FromMobilitySystemDateString());
        }

        public void SetTrace(ITraceable trace) {
            CreatedBy = trace.CreatedBy;
            CreatedOn = trace.CreatedOn.ToMobilitySystemDateString();
            LastUpdatedBy = trace.LastUpdatedBy;
            LastUpdatedOn = trace.LastUpdatedOn.ToMobilitySystemDateString();
        }
        #endregion
        protected static string ToMobilitySystemDateString(DateTime date) {
            return date.ToMobilitySystemDateString();
        }

        protected static string ToMobilityDateString(DateTime? date, bool dateOnly = false) {
            return date.ToMobilityDateString(dateOnly);
        }
    }
}
