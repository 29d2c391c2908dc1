/*
 * Holds only a leg type's name.
 */
using Dallerel.Model.Data.Attribute;
using Dallerel.Model.Data.Base;

namespace Dallerel.Model.Data.LegType
{
    public class LegTypeRDTO
    {
        public string Name { get; set; }
    }
}
