/*
 * Extension methods that write a direction's sender and receiver fields onto a directional RDTO,
 * the reverse of the Direction(IDirectionalRDTO) constructor.
 */
using Dallerel.Model.Data.Base;

namespace DalleRel.Model._Common {

    public static class DirectionHelper {

        /// <summary>
        /// Runs both sides in turn; neither depends on the other.
        /// </summary>
        public static void SetDirections(this IDirectionalRDTO rdto, IDirection newDirection) {
            SetFromDirection(rdto, newDirection);
            SetToDirection(rdto, newDirection);
        }

        /// <summary>
        /// ConsignorPkId goes into FromConsigneePkId, the field that the constructor reads back as
        /// the sender key. FromDepot is not written.
        /// </summary>
        public static void SetFromDirection(this IDirectionalRDTO rdto, IDirection newDirection) {
            rdto.FromName = newDirection.FromName;
            rdto.FromAdd1 = newDirection.FromAdd1;
            rdto.FromAdd2 = newDirection.FromAdd2;
            rdto.FromAdd3 = newDirection.FromAdd3;
            rdto.FromPostCode = newDirection.FromPostCode;
            rdto.FromSite = newDirection.FromSite;
            rdto.FromConsigneePkId = newDirection.ConsignorPkId;
        }

        /// <summary>
        /// ToDepot is likewise not written.
        /// </summary>
        public static void SetToDirection(this IDirectionalRDTO rdto, IDirection newDirection) {
            rdto.ToName = newDirection.ToName;
            rdto.ToAdd1 = newDirection.ToAdd1;
            rdto.ToAdd2 = newDirection.ToAdd2;
            rdto.ToAdd3 = newDirection.ToAdd3;
            rdto.ToPostCode = newDirection.ToPostCode;
            rdto.ToSite = newDirection.ToSite;
            rdto.ToConsigneePkId = newDirection.ConsigneePkId;
        }    
    }
}
