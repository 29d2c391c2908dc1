/*
 * Gives each message type an explicit integer code. The codes jump, for example from 13 to 20 and
 * from 43 to 1098, so a new member needs its own unused number rather than the next position.
 * Unknown at 0 is what a default-initialised value of this enum holds.
 */
namespace DalleRel.Model.Message
{
    /// <summary>
    /// Integration Wizard Message types
    /// </summary>
    public enum enMessageType
    {
        /// <summary>
        /// 0
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// 1
        /// </summary>
        EMD_Stocklist_Input = 1,

        /// <summary>
        /// 2
        /// </summary>
        DeliveryRequest = 2,

        /// <summary>
        /// 3
        /// </summary>
        DeliveryRequestVoicemail = 3,

        /// <summary>
        /// 4
        /// </summary>
        Expedient_Job_Input = 4,

        /// <summary>
        /// 5
        /// </summary>
        APC_Job_Input = 5,

        /// <summary>
        /// 6
        /// </summary>
        Axima_Job_Input = 6,

        /// <summary>
        /// 7
        /// </summary>
        OneStop_Voyage_List = 7,

        /// <summary>
        /// 8
        /// </summary>
        Venus_PoA_MovementRequest = 8,

        /// <summary>
        /// 9
        /// </summary>
        Yusen_Job_Input = 9,

        /// <summary>
        /// 10
        /// </summary>
        EDI_IMPORT_REPORTS = 10,

        /// <summary>
        /// 11
        /// </summary>
        Geodis_Job_Input = 11,

        /// <summary>
        /// This member and the next have no summary, but their codes, 12 and 13, still follow on
        /// from 11.
        /// </summary>
        Dallerel_Manifest_V1_0 = 12,

        OneStop_Vessel_Discharge_List = 13,

        /// <summary>
        /// 20
        /// </summary>
        PORTCONNECTAPI_JOBPLUS_EVENT = 20,

        /// <summary>
        /// Codes 25 and 26 hold the two job inputs added after the PortConnect event at 20.
        /// </summary>
        CHRobinson_Job_Input = 25,
        Maersk_Job_Input = 26,

        /// <summary>
        /// The three text-message codes run together from 41 to 43: outgoing, incoming and status.
        /// </summary>
        TXT_Message_Outgoing = 41,
        TXT_Message_Incoming = 42,
        TXT_Message_Status = 43,               

        /// <summary>
        /// 1098 and 1099 pair a new-file import with its email variant.
        /// </summary>
        EDI_NEW_FILE_IMPORT = 1098,
        EDI_NEW_FILE_IMPORT_EMAIL = 1099,

        Dallerel_Manifest_Incoming = 1300,

        Print_Label = 2000,

        /// <summary>
        /// 5000 is the highest code, well apart from the others.
        /// </summary>
        Trigger_Survey_To_Damages = 5000
    }
}
