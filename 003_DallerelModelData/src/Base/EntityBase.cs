/*
 * Empty abstract base with only a protected constructor, so it is never created directly.
 */
namespace Dallerel.Model.Data.Base
{
    public abstract class EntityBase
    {
        protected EntityBase() { }
    }
}
