/*
 * Barcode kinds with explicit numbers that do not follow declaration order.
 */
using DalleRel.Model.Barcode;

namespace DalleRel.Model.Barcode
{
    public enum enBarcodeType
    {
        DallerelInternalLeg = 1,
        NZRego = 2,
        NZNumberPlate = 5,
        VIN = 3,
        DallerelJobItemLabelv1 = 4,
    }


}
