/*
 * Lists asynchronous message kinds, and the default value 0 maps to Unknown.
 */
namespace DalleRel.Model.Synchronisation
{
    public enum enAsyncMessageType
    {
        Unknown = 0,
        EmailRequest = 1
    }    
}
