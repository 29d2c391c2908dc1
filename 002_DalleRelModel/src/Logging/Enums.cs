/*
 * Logging enums: CRUD actions numbered 0 to 3, log types in numbered bands, levels, providers and
 * id kinds. Log type numbers are explicit, so stored values stay fixed if members are reordered.
 */
namespace DalleRel.Model.Logging
{
    public enum enLogSupportedActions { Create = 0, Read = 1, Update = 2, Delete = 3 }

    public enum enLogType
    {
        /// <summary>
        /// _Base 100
        /// </summary>
        Booking = 100,

        /// <summary>
        /// _Base 400
        /// </summary>
        UnauthorisedAction = 400,

        /// <summary>
        /// _Base 401
        /// </summary>
        ObjectUpdate = 401,

        /// <summary>
        /// _Base 402
        /// </summary>
        ObjectDelete = 402,

        /// <summary>
        /// _Base 403
        /// </summary>
        ObjectCreate = 403,

        /// <summary>
        /// _Base 404
        /// </summary>
        ObjectGet = 404,

        /// <summary>
        /// _Base 450
        /// </summary>
        ObjectSynchronisation = 450,

        /// <summary>
        /// _Base 500
        /// </summary>
        TruckAndTrace = 500,

        /// <summary>
        /// The store entries use the 1000 band, apart from the base codes above.
        /// </summary>
        StoreCheckin = 1000,
        StoreUpdate = 1001,
        StoreRelocate = 1002
    }

    public enum enLoggingLevel
    {
        /// <summary>
        /// Implicit numbers run from All as 0 up to Off as 7, in declaration order.
        /// </summary>
        All,
        Trace,
        Debug,
        Info,
        Warning,
        Error,
        Fatal,
        Off

    }

    public enum enLoggingProvider
    {
        All,
        Elmah,
        Log4Net,
        Health_Monitoring,
    }

    public enum enLoggingIdType
    {
        guid,
        number,
        text
    }
}
