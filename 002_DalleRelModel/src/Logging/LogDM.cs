using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using Dallerel.Model.Data.AppLog;
using Infrastructure.Traceability;
using System;

namespace DalleRel.Model.Logging
{
    public class LogDM : DomainModelBase
    {
        public DateTime LogDate { get; set; }
        /// <summary>
        /// Gets or sets LogType
        /// </summary>
        public enLogType LogType { get; set; }

        /// <summary>
        /// Gets or sets LogUserName
        /// </summary>
        public string LogUserName { get; set; }

        /// <summary>
        /// Gets or sets LogMachine
        /// </summary>
        public string LogMachine { get; set; }
        
        /// <summary>
        ///  What is target of logging
        /// </summary>
        public DalleRel.Model._Base.enDomaiModels LogObject { get; set; }


        /// <summary>
        /// Gets or sets LogText1
        /// </summary>
        public string LogText1 { get; set; }

        /// <summary>
        /// Gets or sets LogText2
        /// </summary>
        public string LogText2 { get; set; }

        /// <summary>
        /// Gets or sets LogText3
        /// </summary>
        public string LogText3 { get; set; }


        #region Conversions
        /// <summary>
        /// Converts the model into a storage record. The id is cast to int and the log type to
        /// short, and LogObject is stored by its enum name.
        /// </summary>
        public Dallerel.Model.Data.AppLog.AppLogRDTO ToRDTO()
        {
            Dallerel.Model.Data.AppLog.AppLogRDTO rdto = new Dallerel.Model.Data.AppLog.AppLogRDTO()
            {
                PkId = Convert.ToInt32(PkId),

                LogDate = LogDate,

                LogUserName = LogUserName,

                LogMachine = LogMachine,

                LogType = (short)LogType,

                LogObject = LogObject.ToString(),

                LogText1 = LogText1,

                LogText2 = LogText2,

                LogText3 = LogText3
            };

            // Copies trace details from this model to the record.
            rdto.SetTrace(this);

            return rdto;
        }
        #endregion
    }
}
