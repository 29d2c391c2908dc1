/*
 * Implicit numbers start at zero, so Mobile is the default value.
 */
using DalleRel.Model.Document;

namespace DalleRel.Model.Document
{
    public enum enDocumentCategory
    {
        Mobile,
        None,
        Specification,
        Others,
        All,
        POD
    }
}
