/*
 * Lists date kinds; FinishBy, value zero, is the default.
 */
namespace Dallerel.Model.Public.Dates
{
    public enum enDatesType
    {
        FinishBy = 0
    }
}
