/*
 * Lists public extra types, numbered from 1000 upward explicitly.
 */
using Dallerel.Model.Public.Extras;

namespace Dallerel.Model.Public.Extras
{
    public enum enExtraPublicType
    {
        RD = 1000,
        PD = 1001,
    }
}
